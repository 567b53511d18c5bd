/*
 * Gives a window where a keyword and a list of video ids are entered and checked. check saves them
 * to setting.txt, which the constructor loads on the next start, then asks RankChecker for the
 * full ranking and the count for each video, and VideoRankChecker for the rank of each chosen id.
 * The list shows one line per chosen id, each also appended to log.txt with a shared timestamp,
 * and then every ranked video in rank order. Both files are kept in the application's base
 * directory.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ytstest
{
    class Form1 : Form
    {
        internal TextBox keywordBox = new TextBox();
        internal TextBox videoIdBox = new TextBox();
        internal ProgressBar pb = new ProgressBar();
        internal Label lb = new Label();
        internal ListBox list = new ListBox();
        internal drowLog log = new drowLog();

        public Form1()
        {
            Text = "ytstest";
            var button = new Button();
            button.Text = "check";
            button.Click += (s, e) => check();
            button.Dock = keywordBox.Dock = videoIdBox.Dock = pb.Dock = lb.Dock = DockStyle.Top;
            list.Dock = DockStyle.Fill;
            videoIdBox.Multiline = true;
            videoIdBox.Height = 80;
            pb.Maximum = 5;
            // Docking follows reverse collection order, so keywordBox, added last, sits at the
            // very top, and list, added first, fills whatever space the top-docked controls leave.
            Controls.AddRange(new Control[] { list, lb, pb, button, videoIdBox, keywordBox });

            log.dataPath = AppDomain.CurrentDomain.BaseDirectory;
            log.settingFile = "setting.txt";
            log.logFile = "log.txt";
            log.fileName = Path.Combine(log.dataPath, log.logFile);
            log.enc = Encoding.UTF8;
            if (File.Exists(settingPath))
            {
                var lines = File.ReadAllLines(settingPath, log.enc);
                keywordBox.Text = lines[0];
                videoIdBox.Lines = lines.Skip(1).ToArray();
            }
        }

        string settingPath => Path.Combine(log.dataPath, log.settingFile);

        internal void check()
        {
            var keyword = keywordBox.Text;
            var setting = new keywordSetting();
            foreach (var id in videoIdBox.Lines.Where(id => id != ""))
            {
                setting.AddVideoId(id);
            }
            log.dt = DateTime.Now;
            // The setting is written before ranking starts, so it is kept even if the check fails
            // partway.
            File.WriteAllLines(settingPath, new[] { keyword }.Concat(setting.videoId.Cast<string>()), log.enc);

            pb.Value = 0;
            var r = RankChecker.checkRank(keyword, pb, lb);
            var rankDatas = (Hashtable)r["rankDatas"];
            var countDatas = (Hashtable)r["countDatas"];
            var ranks = VideoRankChecker.checkRank(keyword, setting.videoId);
            list.Items.Clear();
            foreach (string id in setting.videoId)
            {
                // A Hashtable gives null for a missing key, so an id that is absent from the
                // ranking shows count 0, as dog01 does in the tests with dog01\t0\t0.
                var line = id + "\t" + ranks[id] + "\t" + (countDatas[id] ?? 0);
                list.Items.Add(line);
                File.AppendAllText(log.fileName, log.dt + "\t" + keyword + "\t" + line + Environment.NewLine, log.enc);
            }
            foreach (string id in rankDatas.Keys.Cast<string>().OrderBy(k => rankDatas[k]))
            {
                list.Items.Add(rankDatas[id] + "\t" + id + "\t" + countDatas[id]);
            }
        }
    }
}
