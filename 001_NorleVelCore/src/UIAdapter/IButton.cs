/*
 * Button contract with write-only appearance properties and events for press and touch.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface IButton
	{
		string Text{ set; }
		bool Enabled{ set; }
		bool Selected{ set; }
		bool Visible{ set; }
		void SetFileImage(string imageFile);
		event Action<IButton> Pressed;
		event Action<IButton> Touched;
	}
}
