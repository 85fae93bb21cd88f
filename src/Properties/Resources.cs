/*
 * Gives typed access to bitmaps embedded in this assembly. Each property asks one shared
 * ResourceManager for an object by key and casts it to Bitmap, so the class holds no image fields
 * of its own.
 */
using System.Drawing;
using System.Resources;

namespace DrariTo.DialogueFlowchart.Properties
{
    /// <summary>
    /// The bitmaps of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The resources are looked up under this base name in this class's assembly. If no
        /// embedded resource matches it, GetObject throws MissingManifestResourceException.
        /// </summary>
        private static ResourceManager resourceManager = new ResourceManager("DrariTo.DialogueFlowchart.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetObject returns null for a key that the resource set lacks, and the cast passes that
        /// null on to the caller.
        /// </summary>
        internal static Bitmap NewFlowchart { get { return (Bitmap)resourceManager.GetObject("NewFlowchart"); } }
        internal static Bitmap Flowchart { get { return (Bitmap)resourceManager.GetObject("Flowchart"); } }
        internal static Bitmap NewFolder { get { return (Bitmap)resourceManager.GetObject("NewFolder"); } }
        internal static Bitmap Cut { get { return (Bitmap)resourceManager.GetObject("Cut"); } }
        internal static Bitmap Copy { get { return (Bitmap)resourceManager.GetObject("Copy"); } }
        internal static Bitmap Paste { get { return (Bitmap)resourceManager.GetObject("Paste"); } }
        internal static Bitmap Delete { get { return (Bitmap)resourceManager.GetObject("Delete"); } }
    }
}
