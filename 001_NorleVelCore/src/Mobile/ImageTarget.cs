using System.Runtime.CompilerServices;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// The image a loader fills. An image belongs to the last target made for it, so when a
	/// reused cell gets a new target, a late download for the old one is dropped.
	/// </summary>
	public class ImageTarget
	{
		static ConditionalWeakTable<IImage, StrongBox<ImageTarget>> owners = new ConditionalWeakTable<IImage, StrongBox<ImageTarget>>();

		public ImageTarget(IImage image)
		{
			CurrentImage = image;
			if (image != null)
			{
				owners.GetOrCreateValue(image).Value = this;
			}
		}

		public IImage CurrentImage { get; private set; }

		/// <summary>
		/// The image, or null once a newer target owns it.
		/// </summary>
		public IImage GetImageFromAsync()
		{
			StrongBox<ImageTarget> owner;
			if (CurrentImage == null || !owners.TryGetValue(CurrentImage, out owner) || owner.Value != this)
			{
				return null;
			}
			return CurrentImage;
		}
	}
}
