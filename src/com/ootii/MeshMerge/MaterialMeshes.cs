using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.MeshMerge
{
    /// <summary>
    /// Define all the meshes for a single materials
    /// </summary>
    public class MaterialMeshes
    {
        /// <summary>
        /// Material being defined
        /// </summary>
        public Material Material;

        /// <summary>
        /// Mesh filters used by the material
        /// </summary>
        public List<MeshFilter> MeshFilters = new List<MeshFilter>();

        /// <summary>
        /// Shared mesh to merge
        /// </summary>
        public List<Mesh> Meshes = new List<Mesh>();

        /// <summary>
        /// Matrix transformation from world to local space
        /// </summary>
        public List<Matrix4x4> Transform = new List<Matrix4x4>();
    }
}
