using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Cysatro.Utilities
{
	/// <summary>
	/// Facilitates accessing resources
	/// </summary>
	public class ResourceUtilities
	{
        #region Statics

        /// <summary>
	    /// Gets a string from the resources
		/// </summary>
        /// <param name="key">Unique identifier for the resource</param>
        /// <param name="resManager">Resource manager that 'owns' the string</param>
		/// <returns>Resource string</returns>
        public static string getString(string key, ResourceManager resManager)
        {
            // Empty or null keys return an empty string without touching the resource manager.
            if (key == null || key == string.Empty)
            {
                return string.Empty;
            }
            try
            {
                // Any failure, including a null resManager, yields an empty string rather than an
                // exception. A key that is not found can still return null.
                return resManager.GetString(key);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
	    /// Uses a resource manager to get an icon from the set of resources
		/// </summary>
        /// <param name="key">Unique identifier for the resource</param>
        /// <param name="resManager">Resource manager that 'owns' the icon</param>
		/// <returns>Icon</returns>
        public static Icon getIcon(string key, ResourceManager resManager)
        {
            if (key == null || key == string.Empty)
            {
                return null;
            }
            try
            {
                // A resource of another type makes the cast throw, which is turned into null like
                // a missing resource.
                return (Icon)resManager.GetObject(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
	    /// Uses a resource manager to get a bitmap from the set of resources
		/// </summary>
        /// <param name="key">Unique identifier for the resource</param>
        /// <param name="resManager">Resource manager that 'owns' the bitmap</param>
		/// <returns>Bitmap</returns>
        public static Bitmap getBitmap(string key, ResourceManager resManager)
        {
            if (key == null || key == string.Empty)
            {
                return null;
            }
            try
            {
                return (Bitmap)resManager.GetObject(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
	    /// Uses a resource manager to get an image from the set of resources
		/// </summary>
        /// <param name="key">Unique identifier for the resource</param>
        /// <param name="resManager">Resource manager that 'owns' the image</param>
		/// <returns>Image</returns>
        public static Image getImage(string key, ResourceManager resManager)
        {
            if (key == null || key == string.Empty)
            {
                return null;
            }
            try
            {
                return (Image)resManager.GetObject(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the serialized image list data used to fill an ImageList.
        /// </summary>
        public static ImageListStreamer getImageListStream(string key, ResourceManager resManager)
        {
            if (key == null || key == string.Empty)
            {
                return null;
            }
            try
            {
                return (ImageListStreamer)resManager.GetObject(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A missing stream still yields an ImageList; only an exception while assigning the stream
        /// returns null.
        /// </summary>
        public static ImageList getImageList(string key, ResourceManager resManager)
        {
            if (key == null || key == string.Empty)
            {
                return null;
            }
            try
            {
                ImageList resImageList = new ImageList();
                resImageList.ImageStream = getImageListStream(key, resManager);
                return resImageList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Only static helpers are offered, so instances cannot be created.
        /// </summary>
        private ResourceUtilities()
		{
		}
	}
}
