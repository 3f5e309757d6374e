using System;
using System.IO;
using Bradaren;
using Microsoft.Win32;

// Does the installer's part (database file from the shipped schema, registry values), then
// calls the library and prints what came back.
class Program
{
    static void Main()
    {
        string strFolder = Path.Combine(Path.GetTempPath(), "bradaren-example");
        Directory.CreateDirectory(strFolder);
        string strDatabase = Path.Combine(strFolder, "Samaneh.mdb");
        string strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabase;
        File.WriteAllBytes(strDatabase, new byte[0]);
        string strSchema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", "Samaneh.sql"));
        DataBaseEx.ExecuteNonQuery(strSchema, strConnection);

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Quavarel.AppParameters.RegisterySettingKey))
        {
            key.SetValue(Quavarel.AppParameters.RegkeySamanehDBType, (int)DatabaseTypes.Access);
            key.SetValue(Quavarel.AppParameters.RegkeySamanehDBFilePath, strDatabase);
            key.SetValue(Quavarel.AppParameters.RegkeyInstitueName, "Bradaren".Encrypt());
        }

        DataBaseEx db = new DataBaseEx("Setting", DatabaseTypes.Access, strConnection);
        db.AddField("NameCAPTION", "SessionPriceCAPTION");
        db.AddField("IntValueCAPTION", 250000);
        db.AddField("ValueCAPTION", PersianDateTime.Now.ToString("Y/M/D", true));
        int nID = db.Insert();
        Console.WriteLine("Institute: " + Quavarel.Settings.ShortOwnerName);
        Console.WriteLine("Setting " + nID + ": " + DataBaseEx.ExecuteScalar("SELECT IntValueCAPTION FROM Setting WHERE ID = " + nID, strConnection));
    }
}
