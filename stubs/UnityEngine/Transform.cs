// Stand-in for the Unity engine (Transform and RectTransform). World values add the parents' positions and Euler
// angles; the parents' rotation and scale are not applied to positions, a stand-in simplification.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentField;
            set => SetParent(value);
        }

        public void SetParent(Transform value) => SetParent(value, true);

        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 world = position;
            Quaternion worldRotation = rotation;
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                rotation = worldRotation;
            }
            gameObject.Refresh();
        }

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotation : Quaternion.Euler(parentField.rotation.eulerAngles + localRotation.eulerAngles);
            set => localRotation = parentField == null ? value : Quaternion.Euler(value.eulerAngles - parentField.rotation.eulerAngles);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
