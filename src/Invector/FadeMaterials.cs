using System;
using UnityEngine;
namespace Invector
{
    #region (Serializable)

    /// <summary>
    /// Materials class to management fade consistency after change render mode to fade or cutoff
    /// </summary>
    [Serializable]
    public class FadeMaterials
    {
        public Renderer renderer;
        public Material[] originalMaterials;
        public Material[] fadeMaterials;
        /// <summary>
        /// With [Serializable], Unity stores these fields and shows them in the inspector.
        /// </summary>
        public float[] originalAlpha;
    }

    #endregion
}
