/*
 * Finds the rank each listed video id has in the first five result pages of a keyword search. Ids
 * not found get rank 0, and so does every id when the keyword is empty. The returned Hashtable
 * maps every listed id to its rank.
 */
using System.Collections;
using System.Windows.Forms;

using YoutubeScraper;

namespace ytstest
{
    class VideoRankChecker
    {
        public static Hashtable checkRank(string keyword, System.Collections.ArrayList videoIds)
        {

            Hashtable videoIdsH = new Hashtable();
            Hashtable rankData = new Hashtable();
            //検索したい動画IDを登録しておく（ハッシュ化）
            foreach (string videoId in videoIds)
            {
                // Add throws if the list holds the same id twice.
                videoIdsH.Add(videoId, "true");
            }

            YoutubeScraper.YoutubeScraper ys = new YoutubeScraper.YoutubeScraper();

            for (int x = 1; x <= 5; x++)
            {
                if (keyword == "")
                {
                    break;
                }
                YoutubeScraper.YoutubeScraperResult result = ys.run(keyword, x);
                foreach (var item in result.itemList)
                {
                    // An id that was not registered gives null here, so the check fails.
                    var flag = (string)videoIdsH[item.id];
                    if(flag == "true")
                    {
                        rankData[item.id] = item.rank;
                    }
                }
            }

            foreach (string videoId in videoIds)
            {
                if (!rankData.ContainsKey(videoId))
                {
                    rankData.Add(videoId, 0);
                }
            }


            return rankData;
        }
    }
}
