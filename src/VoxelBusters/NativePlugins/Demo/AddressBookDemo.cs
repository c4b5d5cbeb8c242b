/*
 * Declares the address book demo's contact data, pictures, scroll view and column width on top of
 * NPDisabledFeatureDemo.
 */
#region Namespaces




using UnityEngine;
using VoxelBusters.Utility;

#endregion

namespace VoxelBusters.NativePlugins.Demo
{
    public class AddressBookDemo : NPDisabledFeatureDemo
    {
        #region Properties
        
        private float                       m_eachColumnWidth;
        
        private AddressBookContact[]        m_contactsInfo;
        
        private Texture[]                   m_contactPictures;
        
        private GUIScrollView               m_contactsScrollView;
        
        /// <summary>
        /// Rows default to 150 units tall, and the render limit defaults to 50 contacts.
        /// </summary>
        private float                       m_eachRowHeight               = 150f;
        
        private int                         m_maxContactsToRender         = 50;

        #endregion
    }
}
