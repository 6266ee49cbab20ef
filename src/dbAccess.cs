using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Reads the word lists from a SQLite file under Application.streamingAssetsPath.
/// </summary>
public class dbAccess : MonoBehaviour {

	SqliteConnection connection;

	public void OpenDB(string name)
	{
		connection = new SqliteConnection("Data Source=" + Path.Combine(Application.streamingAssetsPath, name) + ";Mode=ReadOnly");
		connection.Open();
	}

	/// <summary>
	/// Returns the first column of every row that the query gives.
	/// </summary>
	public List<string> MultiSelect(string table, string column)
	{
		List<string> values = new List<string>();
		SqliteCommand command = connection.CreateCommand();
		command.CommandText = "SELECT " + column + " FROM " + table;
		using (SqliteDataReader reader = command.ExecuteReader())
		{
			while (reader.Read())
			{
				values.Add(reader.GetString(0));
			}
		}
		return values;
	}
}
