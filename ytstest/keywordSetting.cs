using System.Collections;
using System.Windows.Forms;

namespace ytstest
{
    class keywordSetting
    {
        public void AddVideoId(string kubun)
        {
            videoId.Add(kubun);
        }
        public ArrayList videoId = new ArrayList();
    }
}
