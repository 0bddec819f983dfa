// Stand-in for the outside SQLite library B4PSQL, which can't be had here: only the members that
// src/b4p.cs calls, written from its callers. The SQL itself goes to Mono.Data.Sqlite.
using System;
using System.Data;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace B4PSQL
{
	public class Connection : IDisposable
	{
		public SqliteConnection Value=new SqliteConnection();
		public void Open(string connectionString)
		{
			Value.ConnectionString=connectionString;
			Value.Open();
		}
		public void Dispose()
		{
			Value.Dispose();
		}
	}

	public class Command
	{
		public string CommandText;
		SqliteConnection connection;
		public Command(string text,SqliteConnection connection)
		{
			CommandText=text;
			this.connection=connection;
		}
		/// <summary>
		/// Fills the grid with the query's rows. The grid gets one table style with a column style,
		/// columnWidth wide, for each column of the result, named by that column.
		/// </summary>
		public void ExecuteTable(DataGrid grid,int columnWidth)
		{
			DataTable table=new DataTable("Table");
			new SqliteDataAdapter(CommandText,connection).Fill(table);
			DataGridTableStyle style=new DataGridTableStyle();
			style.MappingName=table.TableName;
			foreach(DataColumn column in table.Columns)
			{
				DataGridTextBoxColumn columnStyle=new DataGridTextBoxColumn();
				columnStyle.MappingName=columnStyle.HeaderText=column.ColumnName;
				columnStyle.Width=columnWidth;
				style.GridColumnStyles.Add(columnStyle);
			}
			grid.TableStyles.Clear();
			grid.TableStyles.Add(style);
			grid.DataSource=table;
		}
	}

	public class DataReader
	{
	}
}
