/*
 * Stores static settings classes in a SQLite file by reflection. Init receives a subclass whose
 * public nested static classes each become a table of name, type and value rows. Init must run
 * first, because it records those classes for Load, Save and Import. Save walks each class and its
 * nested static classes and writes every field under a dotted name, in one transaction per table.
 * Load walks the same tree and parses each stored value back using the field's current type, not
 * the stored type text. Backup and RestoreBackup copy the whole file, and Import copies values
 * from an object graph whose fields mirror the class tree.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Quaroza
{
  internal class dbConfig
  {
    /// <summary>
    /// Main database path. Backup copies from it and RestoreBackup copies onto it. The connection
    /// strings below are rebuilt on every access, so assigning a new name before Init redirects all
    /// later calls.
    /// </summary>
    public static string dbFileName = "test.db";
    public static string dbFileNameBackup = "test.db.bak";
    /// <summary>
    /// Result of Init: empty means the file had no tables yet, validBackup means the main file
    /// failed its check and passed after the backup was copied over it, and fileIO covers
    /// non-SQLite failures while creating tables.
    /// </summary>
    public enum dbStates : Int32
    {
      empty,
      valid,
      validBackup,
      corrupt,
      fileIO
    }
    /// <summary>
    /// Joins nested class names and field names into row keys. For example, field Location in
    /// nested class Window of table Display is stored as Window.Location.
    /// </summary>
    private static string classSeparator = ".";
    private static String dataBaseFile { get { return $"URI=file:{dbFileName}"; } }
    private static String dataBaseBackup { get { return $"URI=file:{dbFileNameBackup}"; } }
    /// <summary>
    /// Set by Init to the public nested types of its type argument. Load, Save and Import iterate
    /// it, so they throw if called before Init.
    /// </summary>
    private static Type[] classTypes = null;
    /// <summary>
    /// Opens dbFile and reports empty when the schema version is 0, meaning no table has been
    /// created yet, otherwise valid; corrupt when integrity_check does not report ok or the check
    /// throws.
    /// </summary>
    private static dbStates dbStatus(string dbFile)
    {
      dbStates retval;
      // Open is outside the try, so a failure to open the file propagates to the caller instead of
      // yielding corrupt.
      SQLiteConnection _dbConnection = new SQLiteConnection(dbFile);
      _dbConnection.Open();
      SQLiteCommand _dbCommand = new SQLiteCommand(_dbConnection) { CommandText = "pragma schema_version" };
      try
      {
        // A null scalar turns into a NullReferenceException here, which the bare catch below
        // reports as corrupt like any other failure.
        if (_dbCommand.ExecuteScalar().ToString() == "0")
        {
          retval = dbStates.empty;
        }
        else
        {
          retval = dbStates.valid;
        }
        // Runs even for an empty file; a failed check overrides the empty or valid result set
        // above.
        _dbCommand.CommandText = "pragma integrity_check";
        if (_dbCommand.ExecuteScalar().ToString() != "ok")
        {
          retval = dbStates.corrupt;
        }
      }
      catch (SQLiteException e)
      {
        Console.WriteLine(e.ToString());
        retval = dbStates.corrupt;
      }
      catch
      {
        retval = dbStates.corrupt;
      }
      _dbCommand.Dispose();
      _dbConnection.Close();
      _dbConnection.Dispose();
      return retval;
    }
    public static dbStates Init<T>() where T : dbConfig
    {
      // GetNestedTypes without flags returns only public nested types, so non-public settings
      // classes never get a table.
      classTypes = typeof(T).GetNestedTypes();
      dbStates retval = dbStatus(dataBaseFile);
      // The backup is copied over the main file and the main file is checked again;
      // RestoreBackup's own result is not used, so the recheck alone decides. A second corrupt
      // result returns before any table is created.
      if (retval == dbStates.corrupt)
      {
        RestoreBackup();
        retval = dbStatus(dataBaseFile);
        if (retval == dbStates.corrupt) return retval;
        retval = dbStates.validBackup;
      }
      SQLiteConnection _dbConnection = new SQLiteConnection(dataBaseFile);
      _dbConnection.Open();
      SQLiteCommand _dbCommand = new SQLiteCommand(_dbConnection);
      try
      {
        for (int j = 0; j < classTypes.Length; j++)
        {
          // IsAbstract together with IsSealed identifies a C# static class; only those become
          // tables, each named after its class.
          if ((classTypes[j].IsClass == true) && (classTypes[j].IsAbstract == true) && (classTypes[j].IsSealed == true))
          {
            // IF NOT EXISTS keeps existing rows. The UNIQUE name column is what lets Save's
            // REPLACE INTO overwrite a setting's row instead of adding a second one.
            _dbCommand.CommandText = $"CREATE TABLE IF NOT EXISTS {classTypes[j].Name}(name TEXT UNIQUE, type TEXT, value TEXT)";
            _dbCommand.ExecuteNonQuery();
          }
        }
      }
      catch (SQLiteException e)
      {
        // The state chosen earlier (empty, valid or validBackup) survives only when every CREATE
        // succeeds.
        retval = dbStates.corrupt;
        Console.WriteLine(e.ToString());
      }
      catch
      {
        retval = dbStates.fileIO;
      }
      _dbCommand.Dispose();
      _dbConnection.Close();
      _dbConnection.Dispose();
      return retval;
    }
    /// <summary>
    /// With loadBackup set, values are read straight from the backup file without copying it over
    /// the main file. Every table is attempted even after one fails, and the result is false if any
    /// of them reported failure.
    /// </summary>
    public static bool Load(bool loadBackup)
    {
      bool retval = true;
      for (int j = 0; j < classTypes.Length; j++)
      {
        if ((classTypes[j].IsClass == true) && (classTypes[j].IsAbstract == true) && (classTypes[j].IsSealed == true))
        {
          if (retrieveClass(classTypes[j], loadBackup ? dataBaseBackup : dataBaseFile) == false)
          {
            retval = false;
          }
        }
      }
      return retval;
    }
    /// <summary>
    /// Each static class is saved on its own connection and transaction, so a failure in one table
    /// leaves the tables already saved committed; the result is false if any failed.
    /// </summary>
    public static bool Save()
    {
      bool retval = true;
      for (int j = 0; j < classTypes.Length; j++)
      {
        if ((classTypes[j].IsClass == true) && (classTypes[j].IsAbstract == true) && (classTypes[j].IsSealed == true))
        {
          if (saveClass(classTypes[j], dataBaseFile) == false)
          {
            retval = false;
          }
        }
      }
      return retval;
    }
    /// <summary>
    /// Overwrites any existing backup. It returns false instead of throwing when the copy fails,
    /// for example when the main file does not exist.
    /// </summary>
    public static bool Backup()
    {
      bool retval = true;
      try
      {
        File.Copy(dbFileName, dbFileNameBackup, true);
      }
      catch
      {
        retval = false;
      }
      return retval;
    }
    /// <summary>
    /// Overwrites the main file with the backup. Init uses it for recovery; it returns false when
    /// the copy fails.
    /// </summary>
    public static bool RestoreBackup()
    {
      bool retval = true;
      try
      {
        File.Copy(dbFileNameBackup, dbFileName, true);
      }
      catch
      {
        retval = false;
      }
      return retval;
    }
    /// <summary>
    /// Picks the encoding from the field's lowercased runtime type name: int is Int32, giving
    /// int32, and bool[] is Boolean[], giving boolean[]. It then writes one row under the dotted
    /// name, replacing any row with that name. For arrays the type column records the element
    /// count, e.g. an int[] of length 3 holding 1,2,3 is stored with type int[3] and value 1,2,3.
    /// readMemberFromDb never reads the type column back. Values are read with GetValue(null), so
    /// each field reached here is treated as static.
    /// </summary>
    private static void writeMemberToDb(FieldInfo Field, SQLiteCommand cmd, String tableName, String parentName)
    {
      String type = Field.FieldType.Name.ToLower();
      // Top-level fields keep their bare name; fields of nested classes get the dotted prefix
      // built by saveClass and writeClassToDb.
      String Name = (parentName == "") ? Field.Name : parentName + classSeparator + Field.Name;
      switch (type)
      {
        case "boolean[]":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'boolean[{((bool[])(Field.GetValue(null))).Length.ToString()}]', " +
                            $"'{string.Join(",", (bool[])Field.GetValue(null))}')";
          cmd.ExecuteNonQuery();
          break;
        // Each element is wrapped in double quotes and the elements are joined with a
        // quote-comma-quote separator, so a and b become "a","b". readMemberFromDb strips the
        // outer quotes and splits on that separator. The text is passed as a parameter rather than
        // placed inline.
        case "string[]":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'string[{((String[])(Field.GetValue(null))).Length.ToString()}]', " +
                            $"@SETTING)";
          cmd.Parameters.AddWithValue("SETTING", "\"" + string.Join("\",\"", (String[])Field.GetValue(null)) + "\"");
          cmd.ExecuteNonQuery();
          break;
        case "int32[]":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'int[{((int[])(Field.GetValue(null))).Length.ToString()}]', " +
                            $"'{string.Join(",", (int[])Field.GetValue(null))}')";
          cmd.ExecuteNonQuery();
          break;
        case "int32":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'int32', " +
                            $"'{((int)Field.GetValue(null)).ToString()}')";
          cmd.ExecuteNonQuery();
          break;
        case "boolean":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'boolean', " +
                            $"'{((bool)Field.GetValue(null)).ToString()}')";
          cmd.ExecuteNonQuery();
          break;
        // Stored as the 32-bit integer from ToArgb and read back with Color.FromArgb.
        case "color":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'Color', " +
                            $"'{((Color)Field.GetValue(null)).ToArgb()}')";
          cmd.ExecuteNonQuery();
          break;
        // Point and Size are stored as two integers separated by a comma, e.g. 10,20.
        case "point":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'Point', " +
                            $"'{((Point)Field.GetValue(null)).X},{((Point)Field.GetValue(null)).Y}')";
          cmd.ExecuteNonQuery();
          break;
        case "size":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'Size', " +
                            $"'{((Size)Field.GetValue(null)).Width},{((Size)Field.GetValue(null)).Height}')";
          cmd.ExecuteNonQuery();
          break;
        // Stored as the Ticks count. Reading rebuilds the DateTime from ticks alone, so its Kind
        // is not carried over.
        case "datetime":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'DateTime', " +
                            $"'{((DateTime)Field.GetValue(null)).Ticks.ToString()}')";
          cmd.ExecuteNonQuery();
          break;
        case "string":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', 'string', @SETTING)";
          cmd.Parameters.AddWithValue("SETTING", (String)Field.GetValue(null));
          cmd.ExecuteNonQuery();
          break;
        // Stored as Enabled,StartMinute,EndMinute, matching the three-argument constructor used
        // when reading.
        case "_dailysnooze":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', '_DailySnooze', " +
                            $"'{((_DailySnooze)Field.GetValue(null)).Enabled.ToString()}," +
                            $"{((_DailySnooze)Field.GetValue(null)).StartMinute.ToString()}," +
                            $"{((_DailySnooze)Field.GetValue(null)).EndMinute.ToString()}')";
          cmd.ExecuteNonQuery();
          break;
        // Elements are joined with colons using each element's ToString. Reading splits on colons
        // and hands each piece to the single-string constructor, so those two must agree on the
        // text format.
        case "_dailysnooze[]":
          _DailySnooze[] daily = (_DailySnooze[])Field.GetValue(null);
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', '_DailySnooze[{daily.Length.ToString()}]', " +
                            $"@SETTING)";
          cmd.Parameters.AddWithValue("SETTING", string.Join<_DailySnooze>(":", daily));
          cmd.ExecuteNonQuery();
          break;
        // Same layout as the daily case, except that start and end are DateTime tick counts.
        case "_singlesnooze":
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', '_SingleSnooze', " +
                            $"'{((_SingleSnooze)Field.GetValue(null)).Enabled.ToString()}," +
                            $"{((_SingleSnooze)Field.GetValue(null)).StartSnooze.Ticks.ToString()}," +
                            $"{((_SingleSnooze)Field.GetValue(null)).EndSnooze.Ticks.ToString()}')";
          cmd.ExecuteNonQuery();
          break;
        case "_singlesnooze[]":
          _SingleSnooze[] single = (_SingleSnooze[])Field.GetValue(null);
          cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) " +
                            $"VALUES('{Name}', '_SingleSnooze[{single.Length.ToString()}]', " +
                            $"@SETTING)";
          cmd.Parameters.AddWithValue("SETTING", string.Join<_SingleSnooze>(":", single));
          cmd.ExecuteNonQuery();
          break;
        // An enum is stored by its member name, with the enum's type name in the type column. Any
        // other type is only logged, and no row is written for it.
        default:
          if (Field.FieldType.IsEnum == true)
          {
            cmd.CommandText = $"REPLACE INTO {tableName}(name, type, value) VALUES('{Name}', " +
                              $"'{Field.FieldType.Name}', '{Field.GetValue(null).ToString()}')";
            cmd.ExecuteNonQuery();
          }
          else
          {
            Console.WriteLine("No action for {0}", type);
          }
          break;
      }
    }
    /// <summary>
    /// Recurses into nested static classes first, extending parentName with each class name, then
    /// writes this class's own fields. All rows go into the top-level class's table through the
    /// same command, and so inside the same transaction.
    /// </summary>
    private static void writeClassToDb(SQLiteCommand cmd, Type subClass, String tableName, String parentName)
    {
      MemberInfo[] MembersInfo = subClass.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = subClass.GetNestedTypes();
      for (int j = 0; j < subTypes.Length; j++)
      {
        if ((subTypes[j].IsClass == true) && (subTypes[j].IsAbstract == true) && (subTypes[j].IsSealed == true))
        {
          writeClassToDb(cmd, subTypes[j], tableName, parentName + classSeparator + subTypes[j].Name);
        }
      }
      for (int j = 0; j < MembersInfo.Length; j++)
      {
        if (MembersInfo[j].MemberType == MemberTypes.Field)
        {
          writeMemberToDb((FieldInfo)MembersInfo[j], cmd, tableName, parentName);
        }
      }
    }
    /// <summary>
    /// Writes one top-level static class into the table of the same name inside a single
    /// transaction. writeMemberToDb does not catch, so a failure on any field rolls back every row
    /// written for this table and makes this return false. Nested classes start their prefix with
    /// their own name, e.g. Window.Location, while the class's direct fields have no prefix.
    /// </summary>
    private static bool saveClass(Type type, string dbFile)
    {
      bool retval = true;
      SQLiteTransaction myTrans = null;
      SQLiteConnection _dbConnection = new SQLiteConnection(dbFile);
      SQLiteCommand _dbCommand = new SQLiteCommand(_dbConnection);
      _dbConnection.Open();
      MemberInfo[] MembersInfo = type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = type.GetNestedTypes();
      try
      {
        myTrans = _dbConnection.BeginTransaction();
        for (int j = 0; j < subTypes.Length; j++)
        {
          if ((subTypes[j].IsClass == true) && (subTypes[j].IsAbstract == true) && (subTypes[j].IsSealed == true))
          {
            writeClassToDb(_dbCommand, subTypes[j], type.Name, subTypes[j].Name);
          }
        }
        for (int j = 0; j < MembersInfo.Length; j++)
        {
          if (MembersInfo[j].MemberType == MemberTypes.Field)
          {
            writeMemberToDb((FieldInfo)MembersInfo[j], _dbCommand, type.Name, "");
          }
        }
        myTrans.Commit();
      }
      catch
      {
        if (myTrans != null)
        {
          myTrans.Rollback();
        }
        retval = false;
      }
      _dbCommand.Dispose();
      _dbConnection.Close();
      _dbConnection.Dispose();
      return retval;
    }
    /// <summary>
    /// Looks up the row by its dotted name and parses the value according to the field's current
    /// type. A missing row, or any parse or cast failure, is only logged and leaves the field
    /// unchanged, so one bad value never stops the rest of the class from loading.
    /// </summary>
    private static void readMemberFromDb(FieldInfo Field, SQLiteCommand cmd, String tableName, String parentName)
    {
      String type = Field.FieldType.Name.ToLower();
      // Fields of type object have no encoding and are skipped before any query is made.
      if (type == "object") return;
      String Name = (parentName == "") ? Field.Name : parentName + classSeparator + Field.Name;
      try
      {
        cmd.CommandText = $"SELECT `value` FROM {tableName} WHERE `name` = '{Name}'";
        object temp = cmd.ExecuteScalar();
        if (temp == null)
        {
          Console.WriteLine("{0} column not found in {1}", Name, tableName);
          return;
        }
        String val = temp.ToString();
        switch (type)
        {
          // Arrays are filled in place rather than replaced, so the field must already hold an
          // array. Stored elements beyond the field's current length are dropped, and slots beyond
          // the stored count keep their value. For example, stored 1,2,3 read into an int[2]
          // holding 0,0 gives 1,2.
          case "boolean[]":
            {
              bool[] src = Array.ConvertAll(val.Split(','), bool.Parse);
              bool[] dst = (bool[])Field.GetValue(null);
              for (int j = 0; j < src.Length; j++)
              {
                if (j >= dst.Length) break;
                dst[j] = src[j];
              }
            }
            break;
          case "int32[]":
            {
              int[] src = Array.ConvertAll(val.Split(','), int.Parse);
              int[] dst = (int[])Field.GetValue(null);
              for (int j = 0; j < src.Length; j++)
              {
                if (j >= dst.Length) break;
                dst[j] = src[j];
              }
            }
            break;
          case "string[]":
            {
              // Removes the leading and trailing quote added on save. An empty array was saved as
              // just two quotes; that becomes one empty string here and overwrites the first slot.
              val = val.Remove(0, 1);
              val = val.Remove(val.Length - 1, 1);
              String[] src = val.Split(new string[] { "\",\"" }, StringSplitOptions.None);
              String[] dst = (String[])Field.GetValue(null);
              for (int j = 0; j < src.Length; j++)
              {
                if (j >= dst.Length) break;
                dst[j] = src[j];
              }
            }
            break;
          case "int32":
            Field.SetValue(null, int.Parse(val));
            break;
          case "boolean":
            Field.SetValue(null, bool.Parse(val));
            break;
          case "color":
            Field.SetValue(null, Color.FromArgb(int.Parse(val)));
            break;
          case "point":
            {
              String[] src = val.Split(',');
              Field.SetValue(null, new Point(int.Parse(src[0]), int.Parse(src[1])));
            }
            break;
          case "size":
            {
              String[] src = val.Split(',');
              Field.SetValue(null, new Size(int.Parse(src[0]), int.Parse(src[1])));
            }
            break;
          case "datetime":
            // Rebuilds the DateTime from the tick count that writeMemberToDb saved.
            Field.SetValue(null, new DateTime(long.Parse(val)));
            break;
          case "string":
            Field.SetValue(null, val);
            break;
          case "_dailysnooze":
            {
              String[] src = val.Split(',');
              Field.SetValue(null, new _DailySnooze(bool.Parse(src[0]), int.Parse(src[1]), int.Parse(src[2])));
            }
            break;
          case "_dailysnooze[]":
            {
              String[] src = val.Split(':');
              _DailySnooze[] dst = (_DailySnooze[])Field.GetValue(null);
              for (int j = 0; j < src.Length; j++)
              {
                if (j >= dst.Length) break;
                dst[j] = new _DailySnooze(src[j]);
              }
            }
            break;
          case "_singlesnooze":
            {
              String[] src = val.Split(',');
              Field.SetValue(null, new _SingleSnooze(bool.Parse(src[0]), new DateTime(long.Parse(src[1])), new DateTime(long.Parse(src[2]))));
            }
            break;
          case "_singlesnooze[]":
            {
              String[] src = val.Split(':');
              _SingleSnooze[] dst = (_SingleSnooze[])Field.GetValue(null);
              for (int j = 0; j < src.Length; j++)
              {
                if (j >= dst.Length) break;
                dst[j] = new _SingleSnooze(src[j]);
              }
            }
            break;
          default:
            if (Field.FieldType.IsEnum == true)
            {
              // Enum.Parse accepts the member name that writeMemberToDb stored.
              Field.SetValue(null, Enum.Parse(Field.FieldType, val));
            }
            else
            {
              Console.WriteLine("No action for {0}", type);
            }
            break;
        }
      }
      catch (SQLiteException e)
      {
        Console.WriteLine("{0}", e.Message);
      }
      catch (Exception e)
      {
        Console.WriteLine("{0}", e.ToString());
      }
    }
    /// <summary>
    /// Follows the same walk and naming as writeClassToDb, so each nested field is looked up under
    /// the dotted name it was saved under.
    /// </summary>
    private static void readClassFromDb(SQLiteCommand cmd, Type subClass, String tableName, String parentName)
    {
      MemberInfo[] MembersInfo = subClass.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = subClass.GetNestedTypes();
      for (int j = 0; j < subTypes.Length; j++)
      {
        if ((subTypes[j].IsClass == true) && (subTypes[j].IsAbstract == true) && (subTypes[j].IsSealed == true))
        {
          readClassFromDb(cmd, subTypes[j], tableName, parentName + classSeparator + subTypes[j].Name);
        }
      }
      for (int j = 0; j < MembersInfo.Length; j++)
      {
        if (MembersInfo[j].MemberType == MemberTypes.Field)
        {
          readMemberFromDb((FieldInfo)MembersInfo[j], cmd, tableName, parentName);
        }
      }
    }
    /// <summary>
    /// Reads one top-level class from dbFile without a transaction. readMemberFromDb catches and
    /// logs its own failures, so errors on single fields do not make this return false.
    /// </summary>
    private static bool retrieveClass(Type type, string dbFile)
    {
      bool retval = true;
      SQLiteConnection _dbConnection = new SQLiteConnection(dbFile);
      SQLiteCommand _dbCommand = new SQLiteCommand(_dbConnection);
      _dbConnection.Open();
      MemberInfo[] MembersInfo = type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = type.GetNestedTypes();
      try
      {
        for (int j = 0; j < subTypes.Length; j++)
        {
          if (subTypes[j].IsClass == true)
          {
            readClassFromDb(_dbCommand, subTypes[j], type.Name, subTypes[j].Name);
          }
        }
        for (int j = 0; j < MembersInfo.Length; j++)
        {
          if (MembersInfo[j].MemberType == MemberTypes.Field)
          {
            readMemberFromDb((FieldInfo)MembersInfo[j], _dbCommand, type.Name, "");
          }
        }
      }
      catch
      {
        retval = false;
      }
      _dbCommand.Dispose();
      _dbConnection.Close();
      _dbConnection.Dispose();
      return retval;
    }
    /// <summary>
    /// Reads an instance field, public or not, of obj by name, and returns null when there is no
    /// such field; obj itself must not be null.
    /// </summary>
    private static object GetPropertyValue(object obj, string fieldName)
    {
      var retVal = obj.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
      if (retVal != null) return retVal.GetValue(obj);
      return null;
    }
    /// <summary>
    /// The value from the export is assigned as is, except that an enum is carried over by value
    /// into the setting's own enum type. A null value or a missing field leaves the setting
    /// unchanged, and a type mismatch is only logged.
    /// </summary>
    private static void readMemberFromExport(FieldInfo Field, object export)
    {
      if (export == null) return;
      if (Field.FieldType.Name.ToLower() == "object") return;
      try
      {
        object exported = GetPropertyValue(export, Field.Name);
        if (exported == null)
        {
          Console.WriteLine("{0} column not found", Field.Name);
          return;
        }
        if (Field.FieldType.IsEnum && exported.GetType().IsEnum) exported = Enum.ToObject(Field.FieldType, exported);
        // For reference types such as arrays, the setting now holds the export's own object,
        // including its length, whereas Load fills the existing array in place.
        Field.SetValue(null, exported);
      }
      catch (Exception e)
      {
        Console.WriteLine("{0}", e.ToString());
      }
    }
    /// <summary>
    /// export is the object that mirrors this class's parent. The field named after this class is
    /// looked up on it, and nested classes and fields are read from that object. For static class
    /// Display.Window, export is the Display object and Window's values come from its Window field.
    /// </summary>
    private static void readClassFromExport(Type subClass, object export)
    {
      if (export == null) return;
      MemberInfo[] MembersInfo = subClass.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = subClass.GetNestedTypes();
      for (int j = 0; j < subTypes.Length; j++)
      {
        if ((subTypes[j].IsClass == true) && (subTypes[j].IsAbstract == true) && (subTypes[j].IsSealed == true))
        {
          // Each level looks up its own name on the object above it. A missing level gives null,
          // and the guard at the top then skips that whole subtree.
          readClassFromExport(subTypes[j], GetPropertyValue(export, subClass.Name));
        }
      }
      for (int j = 0; j < MembersInfo.Length; j++)
      {
        if (MembersInfo[j].MemberType == MemberTypes.Field)
        {
          readMemberFromExport((FieldInfo)MembersInfo[j], GetPropertyValue(export, subClass.Name));
        }
      }
    }
    /// <summary>
    /// Starts the mirrored walk from the export's field named after the top-level class, e.g. the
    /// Display field for class Display. That field's object supplies the values for the class's own
    /// static fields and for its nested classes.
    /// </summary>
    private static bool retrieveImport(Type type, object export)
    {
      bool retval = true;
      MemberInfo[] MembersInfo = type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      Type[] subTypes = type.GetNestedTypes();
      try
      {
        for (int j = 0; j < subTypes.Length; j++)
        {
          if (subTypes[j].IsClass == true)
          {
            readClassFromExport(subTypes[j], GetPropertyValue(export, type.Name));
          }
        }
        for (int j = 0; j < MembersInfo.Length; j++)
        {
          if (MembersInfo[j].MemberType == MemberTypes.Field)
          {
            readMemberFromExport((FieldInfo)MembersInfo[j], GetPropertyValue(export, type.Name));
          }
        }
      }
      catch
      {
        retval = false;
      }
      return retval;
    }
    /// <summary>
    /// Copies settings from a ConfigSaver object instead of the database; Import itself writes
    /// nothing to the file. The result is false if any class's import reported failure.
    /// </summary>
    public static bool Import(ConfigSaver U)
    {
      bool retval = true;
      for (int j = 0; j < classTypes.Length; j++)
      {
        if ((classTypes[j].IsClass == true) && (classTypes[j].IsAbstract == true) && (classTypes[j].IsSealed == true))
        {
          if (retrieveImport(classTypes[j], U) == false)
          {
            retval = false;
          }
        }
      }
      return retval;
    }
  }
}
