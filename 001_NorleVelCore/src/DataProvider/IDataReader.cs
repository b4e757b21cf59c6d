/*
 * Contracts for reading query results: a reader is opened, runs a select statement and advances
 * one row at a time, while its row reader returns typed column values of that row. A schema
 * provider lists tables and columns and flags binary ones, and a type factory builds an object of
 * a given type from a row reader.
 */
using System;
using System.Collections.Generic;

namespace NorleVel.Core.DataProvider
{
	public interface IDbReader
	{
		bool IsOpened { get; }

		void Open();
		void Close();
		void Execute(string selectStatement);
		bool ReadRow();

		IDbRowReader RowReader { get; }
	}

	public interface IDbRowReader
	{
		IEnumerable<string> ColumnNames { get; }

		/// <summary>
		/// Unlike the named getters, this one reads by column position, takes the wanted type and
		/// returns object for the caller to cast.
		/// </summary>
		object GetObjectByIndex (int colIndex, Type dataType);

		int GetInt(string columnName);

		int? GetNullableInt(string columnName);

		long GetLong(string columnName);

		long? GetNullableLong(string columnName);

		string GetString(string columnName);

		decimal GetDecimal(string columnName);

		DateTime GetDateTimeFromTick(string columnName);

		byte[] GetBinaryData(string columnName);

		bool GetBool(string columnName);
	}

	public interface IDbSchemaProvider
	{
		IEnumerable<string> GetTableNames();

		IEnumerable<string> GetTableColumnsName(string tableName);

		bool IsBinaryColumn(string tableName, string columnName);
	}

	public interface ITypeFactory
	{
		object Create(Type type, IDbRowReader rowReader);

		Type GetRealType(Type inType);
	}
}
