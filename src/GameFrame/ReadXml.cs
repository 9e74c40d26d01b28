using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame
{
    public class ReadXml : MonoBehaviour
    {
        /// <summary>
        /// Keyed by TipsInfo.total; it is created in Start and stays null until some ReadXml has
        /// started.
        /// </summary>
        public static Dictionary<string,string> tipsAll;
         //Use this for initialization
        void Start()
        {
            tipsAll=new Dictionary<string, string>();
            StartRead();
        }

        /// <summary>
        /// 启动读取xml路径和xml格式
        /// </summary>
        private void StartRead()
        {
            StartCoroutine(OpenXML());
        }
        
        private IEnumerator OpenXML()
        {
            string path = Application.streamingAssetsPath+"/Tips.xml";
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs or entities named in the file are not fetched.
            xml.XmlResolver = null;
            //使用WWW方式打开xml
            WWW www = new WWW(path);
            yield return www;
            Debug.Log(www.text);
            xml.LoadXml(www.text);
            XmlNodeList nodeList = null;
            // LastChild is the last top-level node, normally the root element. If several children
            // match, the last one wins.
            foreach (XmlNode node in xml.LastChild.ChildNodes)
            {
                if (node.Attributes.Count > 0 && node.Attributes[0].Value== "Sheet1")
                {
                    nodeList = node.FirstChild.ChildNodes;
                }
                
            }

            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    if (node.ChildNodes.Count >= 4)
                    {
                        // The arguments are cell 1, cell 2, cell 0, so the key is their text in
                        // that order; e.g. cells "L", "1", "3" give "13L".
                        TipsInfo tipsInfo = new TipsInfo(node.ChildNodes[1].InnerText,
                            node.ChildNodes[2].InnerText, node.ChildNodes[0].InnerText);

                        // A row whose key is already present keeps the first text; rows with fewer
                        // than four cells were skipped above.
                        if (!tipsAll.ContainsKey(tipsInfo.total))
                        {
                            tipsAll.Add(tipsInfo.total, node.ChildNodes[3].InnerText);
                        }
                    }
                }
            }

            Debug.Log(tipsAll.Count);
        }


        /// <summary>
        /// 遍历所有节点
        /// </summary>
        /// <param name="xmlNodes">子节点</param>
        /// <param name="nodes">收集到的节点</param>
        private void GetAllNodes(XmlNodeList xmlNodes, List<XmlNode> nodes)
        {
            // Adds each node before recursing into its children, so the list comes out in document
            // order.
            foreach (XmlNode node in xmlNodes)
            {
                nodes.Add(node);
                //如果当前节点还有节点
                if (node.HasChildNodes)
                {
                    GetAllNodes(node.ChildNodes,nodes);
                }

            }
        }
    }

}
