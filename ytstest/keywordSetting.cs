/*
 * Collects video ids in an ArrayList, in the order AddVideoId is called.
 */
using System.Collections;
using System.Windows.Forms;

namespace ytstest
{
    class keywordSetting
    {
        public void AddVideoId(string id)
        {
            videoId.Add(id);
        }
        public ArrayList videoId = new ArrayList();
    }
}
