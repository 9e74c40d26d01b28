/*
 * Tracks completed game steps in a static in-memory list that is mirrored to GameSave when a step
 * is added or removed. AddStep ignores strings already present. CheckStep either tests one step or
 * requires every step in a list. ClearSteps empties only the in-memory copy and leaves GameSave
 * untouched.
 */
using System.Collections.Generic;
 using UnityEngine;
 using Debug = UnityEngine.Debug;
 
namespace GameFrame
{
    public class Steps
    {
        private static List<string >gameSteps = new List<string>();

        /// <summary>
        /// Builds a new array on each read, so callers cannot change the list through it.
        /// </summary>
        public static string[] levelSteps => gameSteps.ToArray();

        /// <summary>
        /// 添加新的步骤
        /// </summary>
        /// <param name="str"></param>
        public static void AddStep(string str)
        {
            if (!gameSteps.Contains(str))
            {
                gameSteps.Add(str);
                GameSave.instance.SaveStep(str);
                Debug.Log("Save& add: "+str);
            }

        }
        /// <summary>
        /// 检查步骤所必需的步骤是否都完成了，如果字符串是一个就用这个方法有点浪费
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static bool CheckStep(List<string> strs)
        {
            // Checks every entry instead of stopping at the first miss, so each missing step gets
            // logged. An empty list returns true.
            bool suc = true;
            foreach (var str in strs)
            {
                if (!gameSteps.Contains(str))
                {
                    suc = false;
                    Debug.Log("check: "+str+"  "+suc);
                }
            }
            return suc;
        }

        public static void ShowSteps()
        {
            string all = string.Empty;
            foreach (var str in gameSteps)
            {
                all += "_" + str;
            }
            Debug.Log("All: "+all);
        }

        /// <summary>
        /// 检查步骤是否完成了
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool CheckStep(string str)
        {
            return gameSteps.Contains(str);
        }
        /// <summary>
        /// 移除完成的步骤
        /// </summary>
        /// <param name="remove"></param>
        public static void RemoveSteps(string remove)
        {
            // GameSave is updated only when the step was present; the log line runs either way.
            if (gameSteps.Remove(remove))
            {
                GameSave.instance.RemoveStep(remove);
            }
            Debug.Log("remove: "+remove);
        }
        /// <summary>
        /// 游戏退出,清除记录
        /// </summary>
        public static void ClearSteps()
        {
            // Only the memory copy is reset; steps saved through GameSave stay as they are.
            gameSteps=new List<string>();
        }
    }
}
