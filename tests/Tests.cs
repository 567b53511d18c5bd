using System;
using System.Linq;
using Xunit;

namespace ytstest
{
    public class Tests
    {
        static Tests()
        {
            YoutubeServer.Program.Start(new[] { "8932", "catalogue.tsv" });
            Environment.SetEnvironmentVariable("YOUTUBE_URL", "http://localhost:8932");
        }

        [Fact]
        public void RunReadsTheGivenPage()
        {
            var result = new YoutubeScraper.YoutubeScraper().run("cat", 2);
            Assert.Equal(22, result.total);
            Assert.Equal(new[] { "21 cat21 62486", "22 cat22 52103" },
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
    }
}
