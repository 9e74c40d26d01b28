/*
 * Builds the lookup key shared by ReadXml and Tips: total joins gameID, page and language with no
 * separator. The string constructor takes its values straight from XML cells. The numeric one
 * formats level and page and maps the system language to one of three labels. Both must produce
 * identical strings for a tip to be found.
 */
using UnityEngine;

namespace GameFrame
{
    public class TipsInfo
    {
        /// <summary>
        /// 关卡ID
        /// </summary>
        public string gameID;
        /// <summary>
        /// 页码
        /// </summary>
        public string page;
        /// <summary>
        /// 语言
        /// </summary>
        public string language;


        public string total
        {
            get { return gameID + page + language; }
        }

        public TipsInfo(string gameID, string page, string language)
        {
            this.gameID = gameID;
            this.page = page;
            this.language = language;
        }

        public TipsInfo(int gameID, int page, SystemLanguage language)
        {
            this.gameID = gameID.ToString();
            this.page = page.ToString();
            // All three Chinese enum values share one label and Japanese gets its own; every other
            // language falls back to the default label.
            switch (language)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.ChineseSimplified:
                    this.language = "中国";
                    break;
                case SystemLanguage.Japanese:
                    this.language = "日本";
                    break;
                default:
                    this.language = "美国";
                    break;
            }
        }
    }
}
