namespace ELSATIA
{
    /// <summary>
    /// Accessory view with animation
    /// </summary>
    public interface IRotativeAccessoryView
    {
        bool IsRotated { get; set; }
        /// <summary>
        /// When true, the accessory turns back to its original rotation instead of rotating away.
        /// </summary>
        void RotateAccessoryView(bool bringBackToOriginalRotation);
    }
}
