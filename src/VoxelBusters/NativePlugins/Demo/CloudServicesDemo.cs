/*
 * Declares an empty cloud services demo deriving from NPDisabledFeatureDemo.
 */
#region Namespaces



using UnityEngine;
using VoxelBusters.Utility;

#endregion

namespace VoxelBusters.NativePlugins.Demo
{
    public class CloudServicesDemo : NPDisabledFeatureDemo
    {
    }
}
