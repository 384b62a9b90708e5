using UnityEngine;

namespace com.ootii.MeshMerge
{
    /// <summary>
    /// Reference to the merged mesh
    /// </summary>
    public class MergedMesh : MonoBehaviour
    {
        /// <summary>
        /// List of IDs for the original mesh filters
        /// </summary>
        public int[] MeshFilterIDs;
    }
}
