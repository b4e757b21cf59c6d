/*
 * Declares two contracts. The first is a property-change notifier that adds a before-change event,
 * a string source id and an on/off flag for setter processing. The second is an object mapper set
 * up by conversion functions and by map-all, map-all-but and map-only rules over string name
 * lists.
 */
using System;
using System.ComponentModel;
using NorleVel.Core.DataProvider;

namespace NorleVel.Core.Data
{
    public interface INotifyPropertyChangedEx : INotifyPropertyChanged
    {
        event PropertyChangedEventHandler PropertyChanging;

        string SourceId { get; set; }

        bool IsSetterProcessingEnabled { get; set; }
    }

    public interface IObjectMapper
    {
        void Conversion<TSource, TTarget>(Func<TSource, TTarget> conversionMethod);

        void MapAll<TSource>();

        void MapAllExcept<TSource>(params string[] exceptions);

        void MapOnly<TSource>(params string[] subset);
    }
}
