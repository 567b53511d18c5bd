/*
 * Fetches the first five result pages for a keyword and records each video id's rank and view
 * count in two tables. Both tables are returned inside one Hashtable under the keys rankDatas and
 * countDatas. A progress bar and label move on once per page.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using YoutubeScraper;

namespace ytstest
{
    class RankChecker
    {
        public static Hashtable checkRank(string keyword, ProgressBar pb , Label lb )
        {
            Hashtable rankData = new Hashtable();
            Hashtable countData = new Hashtable();
            Hashtable r = new Hashtable();

            YoutubeScraper.YoutubeScraper ys = new YoutubeScraper.YoutubeScraper();

            for (int x = 1; x <= 5; x++)
            {
                // The bar's Maximum must allow five more steps, or setting Value throws.
                pb.Value += 1;
                lb.Text = (pb.Value - 1).ToString();
                lb.Update();
                YoutubeScraper.YoutubeScraperResult result = ys.run(keyword, x);
                foreach (var item in result.itemList)
                {
                    //コレクションへ登録
                    rankData[item.id] = item.rank;
                    countData[item.id] = item.viewCount;
                }

                System.Random rd = new System.Random();
                // Pauses 0 to 999 ms between page requests.
                System.Threading.Thread.Sleep(rd.Next(0, 1000));
            }

            //コレクションに格納
            r.Add("rankDatas", rankData);
            r.Add("countDatas", countData);

            return r;
        }
    }
}
