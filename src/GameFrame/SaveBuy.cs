/*
 * Keeps the list of purchased keys as JSON in the "SaveBuy" pref so
 * PurchaseManager.RestoreProducts can rewrite them. Start loads the saved list into the first
 * instance. Save appends a key and rewrites the whole JSON, and GetBuys returns the list or an
 * empty array.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFrame
{
    public class SaveBuy : MonoBehaviour
    {
        public static SaveBuy instance;

        /// <summary>
        /// A wrapper class rather than a bare array, because JsonUtility serializes objects with
        /// fields, not top-level arrays.
        /// </summary>
        class SaveBuyData
        {
            public  string[] names;
        }

        private SaveBuyData data;
        // Use this for initialization
        void Start()
        {
            if (instance == null)
            {
                instance = this;
                if (PlayerPrefs.GetString("SaveBuy") != string.Empty)
                {
                    instance.data = JsonUtility.FromJson<SaveBuyData>(PlayerPrefs.GetString("SaveBuy"));
                }
            }
        }

        public void Save(string str)
        {
            if (str==null)
            {
                return;
            }
            List<string> buys=new List<string>();
            if (instance.data == null)
            {
                instance.data=new SaveBuyData();
            }
            else if(instance.data.names != null && instance.data.names.Length!=0)
            {
                buys.AddRange(instance.data.names);
            }
            // Duplicates are appended as well, so buying the same pack twice stores its key twice.
            buys.Add(str);
            instance.data.names = buys.ToArray();
            PlayerPrefs.SetString("SaveBuy", JsonUtility.ToJson(instance.data));
        }

        public string[] GetBuys()
        {
            if (instance.data == null || instance.data.names ==null)
            {
                return new string[0];
            }
            // Returns the cached array itself, so a caller that edits it changes the in-memory
            // list.
            return instance.data.names;
        }
    }
}
