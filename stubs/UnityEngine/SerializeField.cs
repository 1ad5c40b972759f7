// Stands in for Unity's UnityEngine.SerializeField: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that the asset reader fills, as Unity's serializer does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
