/*
 * A confirmation dialog. On Yes it wipes all PlayerPrefs data but keeps the stored "Counts" value,
 * the "SaveBuy" string and the purchased items, then resets the in-memory step and HunterComming
 * state. No or close just destroys the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame
{
    public class ClearData : MonoBehaviour
    {
        public Text clearText;
        public Text yes;
        public Text no;

        public Button yesB;
        public Button noB;

        public Button close;

        void Start()
        {
            clearText.text = Language.ClearDate();

            yes.text = Language.Yes();
            no.text = Language.No();

            noB.onClick.AddListener(delegate() {
                Destroy(gameObject);
            });
            yesB.onClick.AddListener(delegate() {
                Clear();
            });
            close.onClick.AddListener(delegate () {
                Destroy(gameObject);
            });
        }

        void Clear()
        {
            // Both values are read before DeleteAll, which erases them; they are written back at
            // the end.
            int counts = PlayerPrefs.GetInt("Counts");
            string saveBuy = PlayerPrefs.GetString("SaveBuy");
            PlayerPrefs.DeleteAll();

            string[] buys = SaveBuy.instance.GetBuys();

            foreach(string str in buys)
            {
                // Each purchased name is re-marked open, so bought content stays visible after the
                // wipe.
                PlayerPrefs.SetInt(str, (int)SaveState.open);
            }

            Steps.ClearSteps();
            HunterComming.isUnder = false;
            HunterComming.ironDoor = false;

            PlayerPrefs.SetInt("Counts", counts);
            PlayerPrefs.SetString("SaveBuy", saveBuy);
            Destroy(gameObject);
        }
    }
}
