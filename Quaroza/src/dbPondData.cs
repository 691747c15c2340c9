/*
 * Keeps per-radio configuration blobs in the SQLite file named by dbFileName, in table conf_26x0,
 * one row per radio id and text key, with two CRC values and a last-sync time. Init checks the
 * file with schema_version and integrity_check, copies the backup over it when corrupt, and
 * creates the table, so the table exists only after Init has run. Every read and write opens its
 * own connection, runs one parameterised statement and closes it. Public overloads build the key
 * from an enum name plus a family suffix. Reads return fallback values instead of throwing, and
 * writes only print their errors.
 */
using System;
using ZALNENO;
using System.Data.SQLite;

namespace Quaroza
{
    class dbPondData
    {
        public static string dbFileName = "pond_dat.db";
        public static string dbFileNameBackup = "pond_dat.db.bak";
        /// <summary>
        /// Built on every access from the public dbFileName, so assigning dbFileName redirects all
        /// later connections.
        /// </summary>
        private static string dataBaseFile { get { return string.Format("URI=file:{0}", dbFileName); } }
        private static string dataBaseBackup { get { return string.Format("URI=file:{0}", dbFileNameBackup); } }

        public enum CONFIGS_2620
        {
            LOCAL,
            MAIN,
            TIMERS,
            SETPOINTS
        }

        public enum dbStates
        {
            empty,
            valid,
            validBackup,
            corrupt,
            fileIO,
        }

        /// <summary>
        /// A schema_version of 0 means no table has been created yet, which gives empty; anything
        /// else gives valid. The integrity check then downgrades either result to corrupt unless
        /// SQLite answers exactly "ok". Any exception in the queries, such as a file that is not a
        /// SQLite database, also gives corrupt. Open is outside the try, so an exception from Open
        /// reaches the caller.
        /// </summary>
        private static dbStates dbStatus(String dbFile)
        {
            dbStates status;

            SQLiteConnection cnn = new SQLiteConnection(dbFile);
            cnn.Open();

            SQLiteCommand cmd = new SQLiteCommand(cnn);
            cmd.CommandText = "pragma schema_version";
            try
            {
                if (cmd.ExecuteScalar().ToString() == "0")
                {
                    status = dbStates.empty;
                }
                else
                {
                    status = dbStates.valid;
                }
                cmd.CommandText = "pragma integrity_check";
                if (cmd.ExecuteScalar().ToString() != "ok")
                {
                    status = dbStates.corrupt;
                }

            }
            catch (System.Data.SQLite.SQLiteException e)
            {
                Console.WriteLine(e.ToString());
                status = dbStates.corrupt;
            }
            catch
            {
                status = dbStates.corrupt;
            }
            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();

            return status;
        }


        /// <summary>
        /// On corrupt, the main file is overwritten from the backup and checked again. If it is
        /// still corrupt, corrupt is returned before any table is created. Otherwise the result is
        /// validBackup, which tells the caller the data came from the backup. An empty result stays
        /// empty even after the table is created below.
        /// </summary>
        public static dbStates Init()
        {
            dbStates status;

            status = dbStatus(dataBaseFile);

            if(status == dbStates.corrupt)
            {
                RestoreBackup();
                status = dbStatus(dataBaseFile);
                if (status == dbStates.corrupt)
                {
                    return status;
                }
                status = dbStates.validBackup;
            }

            SQLiteConnection cnn = new SQLiteConnection(dataBaseFile);
            cnn.Open();

            SQLiteCommand cmd = new SQLiteCommand(cnn);

            try
            {
                // UNIQUE(radio_id, key) is what makes the REPLACE in WriteBinaryToDb overwrite an
                // existing row for the same radio and key instead of adding a second one.
                cmd.CommandText = string.Format("CREATE TABLE IF NOT EXISTS conf_26x0(radio_id INTEGER, key TEXT, crc INTEGER, crc_rev INTEGER, config BLOB,last_sync INTEGER,UNIQUE(radio_id, key))");
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.SQLite.SQLiteException e)
            {
                // A SQLite error reports corrupt; any other exception falls to the next handler
                // and reports fileIO.
                status = dbStates.corrupt;
                Console.WriteLine(e.ToString());
            }
            catch
            {
                status = dbStates.fileIO;
            }

            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();

            return status;
        }

        /// <summary>
        /// Overwrites any existing backup file, and reports failure as false instead of throwing.
        /// </summary>
        public static bool Backup() {
            bool status = true;
            try
            {
                System.IO.File.Copy(dbFileName, dbFileNameBackup, true);
            }
            catch
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Overwrites the live database with the backup copy. Init calls this when the live file is
        /// corrupt.
        /// </summary>
        public static bool RestoreBackup()
        {
            bool status = true;
            try
            {
                System.IO.File.Copy(dbFileNameBackup, dbFileName, true);
            }
            catch
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// REPLACE removes the row with the same radio_id and key and inserts a new one, so every
        /// column is rewritten, last_sync included. last_sync is stored as UTC Unix seconds. Errors
        /// are only printed, so the caller cannot tell whether the write happened.
        /// </summary>
        private static void WriteBinaryToDb(UInt16 radio_id, Byte[] binary, String type, UInt16 crc, UInt16 crc_rev)
        {
            SQLiteConnection cnn = new SQLiteConnection(dataBaseFile);
            SQLiteCommand cmd = new SQLiteCommand(cnn);
            cnn.Open();

            try
            {
                cmd.CommandText = "REPLACE INTO conf_26x0(radio_id, key, crc, crc_rev, config, last_sync) VALUES(@radio_id,@key,@crc,@crc_rev,@config,@last_sync)";
                cmd.Parameters.Add(new SQLiteParameter("@radio_id", (System.Object)radio_id));
                cmd.Parameters.Add(new SQLiteParameter("@key", (System.Object)type));
                cmd.Parameters.Add(new SQLiteParameter("@crc", (System.Object)crc));
                cmd.Parameters.Add(new SQLiteParameter("@crc_rev", (System.Object)crc_rev));
                cmd.Parameters.Add(new SQLiteParameter("@config", (System.Object)binary));
                cmd.Parameters.Add(new SQLiteParameter("@last_sync", (System.Object)DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
                cmd.ExecuteNonQuery();
            }
            catch(System.Data.SQLite.SQLiteException e)
            {
                Console.WriteLine(e.ToString());
            }
            catch(Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();
        }

        /// <summary>
        /// The key is the enum member's name plus a family suffix. A member named N is stored under
        /// "N_2630" here and under "N_2620" in the ExtStatusV1 overload, so equal names from the
        /// two families never share a row.
        /// </summary>
        public static void WriteBinaryToDb(UInt16 radio_id, Byte[] binary, ZALNENO.Gen2Status.SENT_TYPES type, UInt16 crc, UInt16 crc_rev) { WriteBinaryToDb(radio_id, binary, String.Format("{0}_2630", type.ToString()), crc, crc_rev); }
        public static void WriteBinaryToDb(UInt16 radio_id, Byte[] binary, ZALNENO.ExtStatusV1.SENT_TYPES type, UInt16 crc, UInt16 crc_rev) { WriteBinaryToDb(radio_id, binary, String.Format("{0}_2620", type.ToString()), crc, crc_rev); }

        /// <summary>
        /// Only the two literals crc and crc_rev can be formatted into the SQL, chosen by rev. If
        /// no row matches, ExecuteScalar yields null and Convert.ToUInt16 turns it into 0. A
        /// missing row, an error and a stored CRC of 0 therefore all return 0.
        /// </summary>
        private static UInt16 ReadConfigCrc(UInt16 radio_id, String type, Boolean rev)
        {
            UInt16 binary = 0;

            SQLiteConnection cnn = new SQLiteConnection(dataBaseFile);
            SQLiteCommand cmd = new SQLiteCommand(cnn);
            cnn.Open();

            try
            {
                cmd.CommandText = String.Format("SELECT `{0}` FROM conf_26x0 WHERE `radio_id` = @radio_id AND `key` = @key;", rev ? "crc_rev" : "crc");
                cmd.Parameters.Add(new SQLiteParameter("@radio_id", (System.Object)radio_id));
                cmd.Parameters.Add(new SQLiteParameter("@key", (System.Object)type));
                binary = Convert.ToUInt16(cmd.ExecuteScalar());
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                Console.WriteLine(e.ToString());
            }
            catch
            {
                binary = 0;
            }
            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();

            return binary;
        }

        /// <summary>
        /// rev defaults to false, which reads the crc column; pass true for crc_rev.
        /// </summary>
        public static UInt16 ReadConfigCrc(UInt16 radio_id, ZALNENO.Gen2Status.SENT_TYPES type, Boolean rev = false) { return ReadConfigCrc(radio_id, String.Format("{0}_2630", type.ToString()),rev); }
        public static UInt16 ReadConfigCrc(UInt16 radio_id, ZALNENO.ExtStatusV1.SENT_TYPES type, Boolean rev = false) { return ReadConfigCrc(radio_id, String.Format("{0}_2620", type.ToString()), rev); }

        /// <summary>
        /// The stored Unix seconds are converted to local time. A missing row gives null, which
        /// Convert.ToUInt32 maps to 0, so the result is the Unix epoch in local time. A query error
        /// instead returns one day before now.
        /// </summary>
        private static DateTime ReadConfigLastSync(UInt16 radio_id, String type)
        {
            DateTime sync;

            SQLiteConnection cnn = new SQLiteConnection(dataBaseFile);
            SQLiteCommand cmd = new SQLiteCommand(cnn);
            cnn.Open();

            try
            {
                cmd.CommandText = "SELECT `last_sync` FROM conf_26x0 WHERE `radio_id` = @radio_id AND `key` = @key;";
                cmd.Parameters.Add(new SQLiteParameter("@radio_id", (System.Object)radio_id));
                cmd.Parameters.Add(new SQLiteParameter("@key", (System.Object)type));
                sync = DateTimeOffset.FromUnixTimeSeconds(Convert.ToUInt32(cmd.ExecuteScalar())).LocalDateTime;
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                Console.WriteLine(e.ToString());
                sync = DateTime.Now.AddDays(-1);
            }
            catch
            {
                sync = DateTime.Now.AddDays(-1);
            }
            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();

            return sync;
        }

        public static DateTime ReadConfigLastSync(UInt16 radio_id, ZALNENO.Gen2Status.SENT_TYPES type) { return ReadConfigLastSync(radio_id, String.Format("{0}_2630", type.ToString())); }
        public static DateTime ReadConfigLastSync(UInt16 radio_id, ZALNENO.ExtStatusV1.SENT_TYPES type) { return ReadConfigLastSync(radio_id, String.Format("{0}_2620", type.ToString())); }


        /// <summary>
        /// A missing row makes ExecuteScalar return null, and the cast keeps it null. A value that
        /// is not a byte array makes the cast throw, and the catch returns null. Callers must check
        /// for null before using the result.
        /// </summary>
        private static Byte[] ReadBinaryFromDb(UInt16 radio_id, String type)
        {
            Byte[] binary = null;

            SQLiteConnection cnn = new SQLiteConnection(dataBaseFile);
            SQLiteCommand cmd = new SQLiteCommand(cnn);
            cnn.Open();

            try
            {
                cmd.CommandText = "SELECT `config` FROM conf_26x0 WHERE `radio_id` = @radio_id AND `key` = @key;";
                cmd.Parameters.Add(new SQLiteParameter("@radio_id", (System.Object)radio_id));
                cmd.Parameters.Add(new SQLiteParameter("@key", (System.Object)type));
                binary = (byte[])cmd.ExecuteScalar();
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                Console.WriteLine(e.ToString());
            }
            catch
            {
                binary = null;
            }
            cmd.Dispose();
            cnn.Close();
            cnn.Dispose();

            return binary;
        }

        /// <summary>
        /// These overloads use the same key scheme as WriteBinaryToDb, so a blob is found only when
        /// it is read with the same enum family it was written with.
        /// </summary>
        public static Byte[] ReadBinaryFromDb(UInt16 radio_id, ZALNENO.Gen2Status.SENT_TYPES type) { return ReadBinaryFromDb(radio_id, String.Format("{0}_2630", type.ToString())); }
        public static Byte[] ReadBinaryFromDb(UInt16 radio_id, ZALNENO.ExtStatusV1.SENT_TYPES type) { return ReadBinaryFromDb(radio_id, String.Format("{0}_2620", type.ToString())); }
    }
}
