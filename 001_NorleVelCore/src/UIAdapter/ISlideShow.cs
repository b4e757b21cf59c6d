/*
 * Slide show loaded by count, tracking and reporting the current slide.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface ISlideShow
	{
		void LoadSlides (int count);
		event Action<int> SlideChanged;
		int CurrentSlide { get; set; }
	}
}
