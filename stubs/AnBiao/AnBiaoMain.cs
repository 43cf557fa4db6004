// Stand-in for the downloaded AnBiao check module (anonymous technical-bid check), which 002's
// AnBiaoHelper loads by reflection from <program dir>\AnBiao and calls as AnBiaoMain.getDataSet_Json /
// getDataSet_Json_List with an AnBiaoJson request. The engine's own checks are not available: the
// check points come from the area's format.txt (one per line: 类别|名称|检查要求|禁用词,禁用词...;
// the word {单位名称} stands for the request's DanWeiName), and GetCheckListResult writes one
// js_checkpoint_error row per forbidden word found in a technical-bid file into the check database
// (<program dir>\app\<yyyy>\<M>\<d>\AnBiao\log), which the project's own code then reads.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

public class AnBiaoMain
{
    public string getDataSet_Json(string json)
    {
        JObject req = JObject.Parse(json);
        string formatFile = FormatFile((string)req["anbiaoFormatPath"]);
        switch ((string)req["MethodName"])
        {
            case "isAnbiaoFormatFileExist":
                return File.Exists(formatFile) ? "" : "格式化文件不存在";
            case "GetCheckListCount":
                return ReadPoints(formatFile).Count.ToString();
            default:
                return null;
        }
    }

    public Dictionary<string, string> getDataSet_Json_List(string json)
    {
        JObject req = JObject.Parse(json);
        List<string[]> points = ReadPoints(FormatFile((string)req["anbiaoFormatPath"]));
        Dictionary<string, string> dic = new Dictionary<string, string>();
        switch ((string)req["MethodName"])
        {
            case "GetCheckList":
                points.ForEach(p => dic[p[0]] = p[1]);
                break;
            case "GetCheckListRequirement":
                points.ForEach(p => dic[p[0]] = p[2]);
                break;
            case "GetCheckListResult":
                string[] files = req["filePath"] == null ? new string[0] : req["filePath"].ToObject<string[]>();
                CheckFiles(points, files, (string)req["DanWeiName"], dic);
                break;
        }
        return dic;
    }

    /// <summary>anbiaoFormatPath is the format.txt itself or the folder holding it.</summary>
    private static string FormatFile(string path)
    {
        if (string.IsNullOrEmpty(path))
            return "";
        return Directory.Exists(path) ? Path.Combine(path, "format.txt") : path;
    }

    private static List<string[]> ReadPoints(string formatFile)
    {
        List<string[]> points = new List<string[]>();
        if (!File.Exists(formatFile))
            return points;
        foreach (string line in File.ReadAllLines(formatFile))
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;
            string[] parts = (line + "|||").Split('|');
            points.Add(new[] { parts[0].Trim(), parts[1].Trim(), parts[2].Trim(), parts[3].Trim() });
        }
        return points;
    }

    private static void CheckFiles(List<string[]> points, string[] files, string dwName, Dictionary<string, string> dic)
    {
        string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "app", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), "AnBiao");
        Directory.CreateDirectory(dir);
        using (SQLiteConnection conn = new SQLiteConnection("data source=" + Path.Combine(dir, "log")))
        {
            conn.Open();
            new SQLiteCommand("CREATE TABLE IF NOT EXISTS js_checkpoint_error (cpCode TEXT, erroInfo TEXT, cptarget TEXT, cptype TEXT, cplevel INTEGER, cpShowCode TEXT); DELETE FROM js_checkpoint_error;", conn).ExecuteNonQuery();
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string file in files)
                texts[file] = ReadText(file);
            foreach (string[] p in points)
            {
                bool hasError = false;
                foreach (string word in p[3].Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string w = word.Trim() == "{单位名称}" ? dwName : word.Trim();
                    if (string.IsNullOrEmpty(w))
                        continue;
                    foreach (KeyValuePair<string, string> t in texts)
                    {
                        if (t.Value.IndexOf(w, StringComparison.Ordinal) < 0)
                            continue;
                        hasError = true;
                        SQLiteCommand cmd = new SQLiteCommand("INSERT INTO js_checkpoint_error VALUES (@code, @info, @target, @type, 1, @code)", conn);
                        cmd.Parameters.AddWithValue("@code", p[0]);
                        cmd.Parameters.AddWithValue("@info", "出现“" + w + "”");
                        cmd.Parameters.AddWithValue("@target", Path.GetFileName(t.Key));
                        cmd.Parameters.AddWithValue("@type", p[0]);
                        cmd.ExecuteNonQuery();
                    }
                }
                dic[p[0]] = hasError.ToString();
            }
        }
    }

    /// <summary>Text of a .docx (word/document.xml without tags) or of any other file as UTF-8 text.</summary>
    private static string ReadText(string file)
    {
        if (file.EndsWith(".docx", StringComparison.OrdinalIgnoreCase))
        {
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (StreamReader reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                return Regex.Replace(reader.ReadToEnd(), "<[^>]+>", "");
        }
        return File.ReadAllText(file);
    }
}
