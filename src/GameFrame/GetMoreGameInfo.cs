/*
 * Downloads a list of other games' links from the game server and drops any entry that belongs to
 * the running game. It then loads one PNG sprite for each remaining entry into shared static
 * fields. Menu.WaitForInfo runs GetInfo as a nested coroutine through the static instance, then
 * reads urls to decide whether to show a panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame
{
    public class GetMoreGameInfo : MonoBehaviour
    {
        public static string[] urls;
        public static List<Sprite> imas;
        public static bool requestFinish;
        /// <summary>
        /// Set only by the first component whose Start runs; later copies leave it unchanged.
        /// </summary>
        public static GetMoreGameInfo instance;
        public Coroutine getInfoCor;
        public Text tt;
        private void Start()
        {
            if (instance == null) 
                instance = this;                  
            if (tt != null)
                tt.text = Language.DownLoadText();
        }
        public IEnumerator GetInfo()
        {
            // The UTC timestamp in the query makes every request URL distinct, so a cached copy is
            // not reused.
            WWW txt = new WWW(GameInformation.gameInformation.serverAddress + "/more_games_room/config.txt?"+System.DateTime.UtcNow);
            yield return txt;
            if (txt.error != null)
            {
                Debug.Log(txt.error);
                yield break;
            }
            Debug.Log(txt.text);
            var gameUrls = new List<string>();
            string[] lines = txt.text.Split('\n');
            foreach (var s in lines)
            {
                string s2 = s.Trim();
                if (s2.Length < 5)
                    continue;
                // A line ending in the running game's switchID is skipped: with switchID "123",
                // the line "xyz4a123" is dropped.
                if (s2.Substring(s2.Length - 3, 3) == GameInformation.gameInformation.switchID)
                    continue;
                gameUrls.Add(s2);
            }
          
            urls = gameUrls.ToArray();
            imas = new List<Sprite>();
            for (int i = 0; i < urls.Length;i++)
            {
                // The image name is the single character five from the end, so "xyz4a123" loads
                // 4.PNG. Failed downloads are skipped, so imas can end up shorter than urls and
                // out of step with it.
                string address = GameInformation.gameInformation.serverAddress + "/more_games_room/" + urls[i].Substring(urls[i].Length - 5, 1)
                    + ".PNG?" + System.DateTime.UtcNow;
                address = address.Trim();
                WWW ima = new WWW(address);
                yield return ima;
                Debug.Log(address);
                if (ima.error != null)
                {
                    Debug.Log(ima.error);
                }
                else
                {
                    Texture2D texture = ima.texture;
                    imas.Add(Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one * 0.5f));
                }

            }
            Debug.Log(imas.Count);
            requestFinish = true;

        }
    }
}
