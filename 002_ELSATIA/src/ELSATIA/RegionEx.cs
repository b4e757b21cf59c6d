using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    /// <summary>
    /// The Region inherit TourismCore.Region and Add Region Extension
    /// </summary>
    public class RegionEx : Region
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ELSATIA.RegionEx"/> class.
        /// </summary>
        public RegionEx()
            : base() { }

        /// <summary>
        /// Liste des SlideUrls de la région.
        /// </summary>
        /// <returns>Les SlideUrls.</returns>
        public List<Extension> GetSlideUrls()
        {
            return GetExtensions((int)ExtensionKeyEnum.MemberSlideUrl).ToList();
        }

        /// <summary>
        /// Get alternates description for REGION
        /// </summary>
        /// <returns>The alternate descriptions.</returns>
        public List<string> GetAlternateDescriptions()
        {
            List<string> result = new List<string>();
            // Each entry point turns into one HTML block: the title, then its paragraphs, then
            // each paragraph's lines, all separated by "<br/>".
            List<IExtensionDescription> entryPoints = GetExtensionDescriptions((int)ExtensionKeyEnum.MemberAlternateDescriptionTitle).ToList();
            foreach (IExtensionDescription entryPoint in entryPoints)
            {
                string value = ((Extension)entryPoint).Text + "<br/><br/>";
                List<IExtensionDescription> paragraphs = GetExtensionChild(entryPoint.Id);
                foreach (IExtensionDescription paragraph in paragraphs)
                {
                    value += ((Extension)paragraph).Text + "<br/>";
                    List<IExtensionDescription> lines = GetExtensionChild(paragraph.Id);
                    foreach (IExtensionDescription line in lines)
                    {
                        value += ((Extension)line).Text + "<br/>";
                    }
                }
                value += "<br/>";
                // On Android, blocks whose text contains "//itunes.apple" are left out.
                if (Services.Device.OSFamily != "Android" || !(value.ToLower().Contains("//itunes.apple"))) {
                    result.Add(value);
                }

            }
            return result;
        }
    }
}
