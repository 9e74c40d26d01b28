/*
 * Holds the persistent progress record: finished steps and the inventory (slot names, read names,
 * use counts), stored as JSON in PlayerPrefs under "GameSaveData0". Awake loads it, and Start
 * restores steps and tools, then reloads the last main panel or the default "A0/A0StartDoor".
 * SaveStep, RemoveStep and SaveTools write the record back. OpenHideObjs applies the per-object
 * visibility values that other code saves under each object's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace GameFrame
{
    public class GameSave : MonoBehaviour
    {
        public static GameSave instance;

        public DataForSave df = new DataForSave();

        void Awake()
        {
            instance = this;
            string tempStr = PlayerPrefs.GetString("GameSaveData0");
            // An absent key returns the empty string, so a fresh install keeps the default empty
            // DataForSave.
            if ( tempStr != string.Empty)
            {
                instance.df = JsonUtility.FromJson<DataForSave>(tempStr);
            }

        }

        void Start()
        {
            AddSteps();
            InitTools();

            // This value is written by GameController.LoadMain as "folder/name".
            string tempStr = PlayerPrefs.GetString("SaveScene", string.Empty);
            if (tempStr != string.Empty)
            {
                string[] strs = tempStr.Split('/');
                GameController.LoadMain(strs[0], strs[1]);
            }
            else
            {
                GameController.LoadMain("A0", "A0StartDoor");
            }
        }

        void AddSteps()
        {
            if(instance.df.finishSteps != null && instance.df.finishSteps.Length > 0)
            {
                foreach(var item in instance.df.finishSteps)
                {
                    Steps.AddStep(item);
                }
            }
        }

        void InitTools()
        {
            if (instance.df.toolsNames != null)
            {
                // The three tool arrays are parallel and indexed together; DelaySaveTools writes
                // them with equal lengths.
                for (int i = 0; i < instance.df.toolsNames.Length; i++)
                {
                    UIManager.InitTool(instance.df.toolsNames[i], instance.df.toolsTimes[i], instance.df.toolsReadName[i]);
                }
            }
        }

        public void SaveStep(string strs)
        {
            // Rebuilds the array with the new step appended once. A step already present is not
            // duplicated, but the data is still saved.
            List<string> step = new List<string>();
            if (instance.df.finishSteps != null && instance.df.finishSteps.Length > 0)
            {
                foreach (var item in instance.df.finishSteps)
                {
                    step.Add(item);
                }
            }
            if (!step.Contains(strs))
            {
                step.Add(strs);
            }

            instance.df.finishSteps = step.ToArray();
            SaveDataToJson();
        }
        public void RemoveStep(string str)
        {
            List<string> step = new List<string>();
            if (instance.df.finishSteps != null && instance.df.finishSteps.Length > 0)
            {
                step.AddRange(instance.df.finishSteps);
            }

            // Saves only when the step was present.
            if (step.Remove(str))
            {
                instance.df.finishSteps = step.ToArray();
                SaveDataToJson();
            }
        }

        public void SaveTools()
        {
            StartCoroutine(DelaySaveTools());
        }
        IEnumerator DelaySaveTools()
        {
            // The short wait lets slots passed to Destroy in the same frame leave toolRoot before
            // it is read.
            yield return new WaitForSeconds(0.1f);
            List<string> names = new List<string>();
            List<int> times = new List<int>();
            List<string> readNames = new List<string>();
            foreach (Transform tr in UIManager.instance.toolRoot)
            {
                // Slots emptied to "EmptyTool" are left out, so a restored inventory holds only
                // real tools.
                if (!tr.name.Contains("EmptyTool"))
                {
                    names.Add(tr.name);
                    ClickOnTools tool = tr.GetComponent<ClickOnTools>();
                    times.Add(tool.useTimes);
                    readNames.Add(tool.readName);
                }
            }

            instance.df.toolsNames = names.ToArray();
            instance.df.toolsTimes = times.ToArray();
            instance.df.toolsReadName = readNames.ToArray();
            SaveDataToJson();
        }

        void SaveDataToJson()
        {
            PlayerPrefs.SetString("GameSaveData0", JsonUtility.ToJson(instance.df));
        }

        public static void OpenHideObjs(Transform tr)
        {
            foreach(Transform tr1 in tr)
            {
                // GetInt returns 0 for names that were never saved.
                int state = PlayerPrefs.GetInt(tr1.name);
                if(state == (int)SaveState.hide)
                {
                    // Hidden objects are skipped entirely, so their descendants keep their prefab
                    // state.
                    tr1.gameObject.SetActive(false);
                    continue;
                }
                else if (state == (int)SaveState.collider)
                {
                    // This state only disables the 2D collider and leaves the object's active
                    // state as it is.
                    Collider2D co = tr1.GetComponent<Collider2D>();
                    if (co != null)
                    {
                        co.enabled = false;
                    }
                }
                else if (state == (int)SaveState.open)
                {
                    tr1.gameObject.SetActive(true);
                    var sr = tr1.GetComponent<SpriteRenderer>();
                    if (sr != null)
                    {
                        // Resets the sprite's alpha to 1 and keeps its RGB.
                        sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 1);
                    }
                }
                // Recursion reaches every descendant of a non-hidden child, so nested objects are
                // restored by their own names.
                OpenHideObjs(tr1);
            }
        }

        /// <summary>
        /// Serialized with JsonUtility; null arrays mean nothing has been saved yet.
        /// </summary>
        public class DataForSave
        {
            public string[] finishSteps;

            public string[] toolsNames;
            public string[] toolsReadName;
            public int[] toolsTimes;
        }
    }
}
