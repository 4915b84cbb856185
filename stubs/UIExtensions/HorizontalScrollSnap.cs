// Stand-in for the UI Extensions HorizontalScrollSnap: a paged strip whose pages are the children of its content.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        // The pages live under the ScrollRect's content on this object, or under this object.
        private Transform content
        {
            get
            {
                ScrollRect scrollRect = GetComponent<ScrollRect>();
                if (scrollRect != null && scrollRect.content != null) {
                    return scrollRect.content;
                }
                return transform;
            }
        }

        public void AddChild(GameObject go)
        {
            go.transform.SetParent(content, false);
        }

        // The children are only detached; the caller destroys them.
        public void RemoveAllChildren(out GameObject[] childrenRemoved)
        {
            Transform parent = content;
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < parent.childCount; i++) {
                list.Add(parent.GetChild(i).gameObject);
            }
            foreach (GameObject go in list) {
                go.transform.SetParent(null, false);
            }
            childrenRemoved = list.ToArray();
        }

        // Back to the first page after the pages change.
        public void UpdateLayout()
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            if (scrollRect != null) {
                scrollRect.horizontalNormalizedPosition = 0f;
            }
        }
    }
}
