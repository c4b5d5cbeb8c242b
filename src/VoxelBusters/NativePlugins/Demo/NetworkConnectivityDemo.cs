/*
 * Declares an empty network connectivity demo deriving from NPDisabledFeatureDemo.
 */
#region Namespaces



using UnityEngine;
using VoxelBusters.Utility;

#endregion

namespace VoxelBusters.NativePlugins.Demo
{
	public class NetworkConnectivityDemo : NPDisabledFeatureDemo
	{
	}
}
