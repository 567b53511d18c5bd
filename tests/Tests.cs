using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

namespace ytstest
{
    public class Tests
    {
        /// <summary>
        /// catalogue.tsv is read relative to the working directory, and YOUTUBE_URL is set only
        /// after the listener has started, so the server is already accepting connections when the
        /// variable appears.
        /// </summary>
        static Tests()
        {
            YoutubeServer.Program.Start(new[] { "8932", "catalogue.tsv" });
            Environment.SetEnvironmentVariable("YOUTUBE_URL", "http://localhost:8932");
        }

        [Fact]
        public void RunReadsTheGivenPage()
        {
            var result = new YoutubeScraper.YoutubeScraper().run("cat", 2);
            // With 22 matches at 20 a page, page 2 holds only the 21st and 22nd results.
            Assert.Equal(22, result.total);
            Assert.Equal(new[] { "21 cat21 62486", "22 cat22 0" },
                result.itemList.Select(i => i.rank + " " + i.id + " " + i.viewCount));
        }

        [Fact]
        public void IsNumeric()
        {
            Assert.True(Validation.IsNumeric("1,234"));
            Assert.True(Validation.IsNumeric((object)"1,234"));
            Assert.False(Validation.IsNumeric("cat"));
            Assert.False(Validation.IsNumeric((object)"cat"));
        }

        [Fact]
        public void CheckShowsRanksAndKeepsSettingAndLog()
        {
            var form = new Form1();
            File.Delete(form.log.fileName);
            form.keywordBox.Text = "cat";
            form.videoIdBox.Lines = new[] { "cat21", "dog01" };
            form.check();
            var items = form.list.Items.Cast<string>().ToArray();
            // 5 is the bar's Maximum set in Form1.
            Assert.Equal(5, form.pb.Value);
            // The chosen ids come first, in the order entered; dog01 gets rank 0 and count 0
            // because it is not found, and the full ranking starts from rank 1 after them.
            Assert.Equal(new[] { "cat21\t21\t62486", "dog01\t0\t0", "1\tcat01\t31240" }, items.Take(3));
            // After the two id lines, the ranks run from 1 to 22 with no gaps, so every one of the
            // 22 matches is listed in rank order.
            Assert.Equal(Enumerable.Range(1, 22), items.Skip(2).Select(i => int.Parse(i.Split('\t')[0])));
            // Both log lines carry the same dt because check stamps it once per run.
            Assert.Equal(new[] { form.log.dt + "\tcat\tcat21\t21\t62486", form.log.dt + "\tcat\tdog01\t0\t0" },
                File.ReadAllLines(form.log.fileName));
            // A new form reloads setting.txt, which check has just rewritten.
            var reopened = new Form1();
            Assert.Equal("cat", reopened.keywordBox.Text);
            Assert.Equal(new[] { "cat21", "dog01" }, reopened.videoIdBox.Lines);
        }

        [Fact]
        public void EmptyKeywordGivesEveryVideoZero()
        {
            Assert.Equal(0, VideoRankChecker.checkRank("", new ArrayList { "cat01" })["cat01"]);
        }
    }
}
