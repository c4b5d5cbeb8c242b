/*
 * Declares the media library demo's video sources and image-editing flag on top of
 * NPDisabledFeatureDemo, with the video fields serialized for the Inspector.
 */
#region Namespaces


using UnityEngine;

using Debug								                = VoxelBusters.Utility.Debug;

#endregion

namespace VoxelBusters.NativePlugins.Demo
{
    public class MediaLibraryDemo : NPDisabledFeatureDemo
    {
        #region Properties
        
        [SerializeField, HeaderAttribute("Video Section")]
        [TooltipAttribute("This needs to be direct link to the video file. ex: http://www.google.com/video.mp4") ]
        private string              m_videoURL;

        [SerializeField]
        private string              m_youtubeVideoID;

        [SerializeField]
        private TextAsset           m_vimeoPlayerHTML;

        [SerializeField]
        private string              m_vimeoVideoID;

        private bool                m_canEditImages = true;

        #endregion
    }
}
