/*
 * Exposes a read-only id, extension type and text for a description.
 */
using System;

namespace TourismCore
{
    public interface IExtensionDescription
    {
        int Id { get; }
        ExtensionTypeEnum Type { get; }
        string Text { get; }
    }
}
