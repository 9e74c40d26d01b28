// What Unity's serializer gives a component placed in a scene: serialized lists empty, not null.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace GameTests
{
    internal static class SceneFields
    {
        public static T WithEmptyLists<T>(this T c) where T : Component
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) == null && typeof(IList).IsAssignableFrom(f.FieldType) && !f.FieldType.IsArray)
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
            return c;
        }
    }
}
