// Stand-in for the head-office database behind the API server: an in-memory SQLite store loaded
// from HeadOfficeSeed.sql at start. Every synced table carries Ver (the change stamp the sync
// lists compare with the caller's flowId, all from one counter) and Deleted (a deleted row stays
// as a tombstone so the next incremental sync can report it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace HeadOfficeServer
{
    public sealed class Store : IDisposable
    {
        private readonly SQLiteConnection conn;

        public Store(string seedFile)
        {
            conn = new SQLiteConnection("Data Source=:memory:");
            conn.Open();
            Execute("create table Counter(Value integer); insert into Counter values(0);");
            Execute(File.ReadAllText(seedFile));
            // Triggers give each insert or change of a synced row the next stamp; then every
            // seeded row takes one.
            foreach (string table in Tables().Where(t => Columns(t).Contains("Ver")))
            {
                string bump = string.Format("begin update Counter set Value=Value+1; update {0} set Ver=(select Value from Counter) where rowid=new.rowid; end;", table);
                Execute(string.Format("create trigger {0}_ins after insert on {0} ", table) + bump);
                Execute(string.Format("create trigger {0}_upd after update on {0} when new.Ver is old.Ver or new.Ver is null ", table) + bump);
                Execute(string.Format("update {0} set Ver=null", table));
            }
        }

        public IEnumerable<string> Tables()
        {
            return Query("select name from sqlite_master where type='table'").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
        }

        public List<string> Columns(string table)
        {
            return Query("select name from pragma_table_info(@t)", "@t", table).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
        }

        private SQLiteCommand Command(string sql, object[] namesAndValues)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Runs SQL whose values come as "@name", value pairs; returns the rows changed.</summary>
        public int Execute(string sql, params object[] namesAndValues)
        {
            using (SQLiteCommand cmd = Command(sql, namesAndValues))
                return cmd.ExecuteNonQuery();
        }

        public object Scalar(string sql, params object[] namesAndValues)
        {
            using (SQLiteCommand cmd = Command(sql, namesAndValues))
            {
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public DataTable Query(string sql, params object[] namesAndValues)
        {
            using (SQLiteCommand cmd = Command(sql, namesAndValues))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                DataTable table = new DataTable("Result");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table;
            }
        }

        /// <summary>Inserts the properties of a request object that are columns of the table.</summary>
        public int Insert(string table, JObject values)
        {
            List<string> names = Columns(table).Intersect(values.Properties().Select(p => p.Name)).ToList();
            object[] args = names.SelectMany(n => new object[] { "@" + n, ((JValue)values[n]).Value }).ToArray();
            return Execute(string.Format("insert into {0}({1}) values(@{2})", table, string.Join(", ", names), string.Join(", @", names)), args);
        }

        /// <summary>Deletes a synced row: it stays as a tombstone with a new stamp.</summary>
        public int Delete(string table, string keyColumn, object key)
        {
            return Execute(string.Format("update {0} set Deleted=1 where {1}=@k and Deleted=0", table, keyColumn), "@k", key);
        }

        /// <summary>Runs the work in one transaction: all of it is kept, or none when it throws.</summary>
        public T InTransaction<T>(Func<T> work)
        {
            using (SQLiteTransaction tx = conn.BeginTransaction())
            {
                T result = work();
                tx.Commit();
                return result;
            }
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}
