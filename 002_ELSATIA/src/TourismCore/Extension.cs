/*
 * Defines int-backed structs that act as open enumerations for place, post, menu and media kinds,
 * plus a typed key/value record attached to an entity and a store that looks those records up.
 * Each struct converts implicitly to and from int, so any integer is a valid instance, not just
 * the named constants. Extension is filled from a database row by SetFromDb and converts its Text
 * according to its stored type. ExtensionStore filters its own copy of the records by key, entity
 * or parent, always ordered by Order. GetValue runs through GetExtensions, DoesMatch and
 * GetValueFromText, and caches each converted value per key and entity pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Utility;
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    /// <summary>
    /// No range check is made, so any int becomes an instance; for example, (int)PlaceTypeEnum.Shop
    /// yields 3, and assigning 42 to a PlaceTypeEnum variable also compiles.
    /// </summary>
    public struct PlaceTypeEnum
    {
        private int value;

        public PlaceTypeEnum (int i) {
            value = i;
        }

        public int EnumValue {
            get { return value; }
        }

        public static implicit operator int (PlaceTypeEnum type) {
            return type.EnumValue;
        }

        public static implicit operator PlaceTypeEnum (int i) {
            return new PlaceTypeEnum (i);
        }

        /// <summary>
        /// The cast goes through the implicit int operator above, so each constant simply wraps its
        /// number.
        /// </summary>
        public static readonly PlaceTypeEnum Restaurant = (PlaceTypeEnum)1;
        public static readonly PlaceTypeEnum Lodging = (PlaceTypeEnum)2;
        public static readonly PlaceTypeEnum Shop = (PlaceTypeEnum)3;
        public static readonly PlaceTypeEnum Attraction = (PlaceTypeEnum)4;
        public static readonly PlaceTypeEnum Anonymous = (PlaceTypeEnum)5; 
        /// <summary>
        /// CustomBase is 100, which leaves a gap above the highest named value of 5.
        /// </summary>
        public static readonly PlaceTypeEnum CustomBase = (PlaceTypeEnum)100;

    }

    public struct PostTypeEnum
    {
        private int value;

        public PostTypeEnum (int i) {
            value = i;
        }

        public int EnumValue {
            get { return value; }
        }

        public static implicit operator int (PostTypeEnum type) {
            return type.EnumValue;
        }

        public static implicit operator PostTypeEnum (int i) {
            return new PostTypeEnum (i);
        }

        public static readonly PostTypeEnum Event = (PostTypeEnum)1;
        public static readonly PostTypeEnum Promotion = (PostTypeEnum)2;
        public static readonly PostTypeEnum CustomBase = (PostTypeEnum)100;
    }

    public struct MenuTypeEnum
    {
        private int value;

        public MenuTypeEnum (int i) {
            value = i;
        }

        public int EnumValue {
            get { return value; }
        }

        public static implicit operator int (MenuTypeEnum type) {
            return type.EnumValue;
        }

        public static implicit operator MenuTypeEnum (int i) {
            return new MenuTypeEnum (i);
        }

        /// <summary>
        /// Only this struct overrides ToString, so a MenuTypeEnum formats as its number (Region
        /// prints "8"); the other three structs format as their type name.
        /// </summary>
        public override string ToString () {
            return value.ToString ();
        }

        public static readonly MenuTypeEnum ParentMenu = (MenuTypeEnum)1;
        public static readonly MenuTypeEnum Restaurant = (MenuTypeEnum)2;
        public static readonly MenuTypeEnum Lodging = (MenuTypeEnum)3;
        public static readonly MenuTypeEnum Business = (MenuTypeEnum)4;
        public static readonly MenuTypeEnum Attraction = (MenuTypeEnum)5;
        public static readonly MenuTypeEnum Event = (MenuTypeEnum)6;
        public static readonly MenuTypeEnum Promotion = (MenuTypeEnum)7;
        public static readonly MenuTypeEnum Region = (MenuTypeEnum)8;
        public static readonly MenuTypeEnum CustomBase = (MenuTypeEnum)100;
    }

    public struct MediaTypeEnum
    {
        private int value;

        public MediaTypeEnum (int i) {
            value = i;
        }

        public int EnumValue {
            get { return value; }
        }

        public static implicit operator int (MediaTypeEnum type) {
            return type.EnumValue;
        }

        public static implicit operator MediaTypeEnum (int i) {
            return new MediaTypeEnum (i);
        }

        /// <summary>
        /// MediaTypeEnum has no named kinds besides CustomBase.
        /// </summary>
        public static readonly MediaTypeEnum CustomBase = (MediaTypeEnum)100;
    }


    public class Extension :
		 IExtensionDescription,
		IFastModelSetter
    {
        public Extension () {
        }

        public int Id { get; private set; }

        public int EntityId { get; private set; }

        public int? AttributeId { get; private set; }

        /// <summary>
        /// The raw stored number is kept here, and Type casts it to ExtensionTypeEnum on every
        /// read.
        /// </summary>
        private int InnerType { get; set; }

        public ExtensionTypeEnum Type {
            get { return (ExtensionTypeEnum)InnerType; }
            private set { InnerType = (int)value; }
        }

        public int KeyId { get; private set; }

        public int ParentId { get; private set; }

        public string Text { get; private set; }

        public int Order { get; private set; }


        /// <summary>
        /// The result is a boxed decimal, string, int or DateTime, chosen by Type, and T does not
        /// affect it. T is only used when Type matches none of the branches: a message is logged
        /// and default(T) is returned, so with T as int the caller gets 0.
        /// </summary>
        public object GetValueFromText<T> () where T : struct
        {
            if (Type == ExtensionTypeEnum.Decimal) {
                return Text.GetDecimal ();
            }
            if (Type == ExtensionTypeEnum.URL) {
                return Text;
            }
            if (Type == ExtensionTypeEnum.Text) {
                return Text;
            }
            if (Type == ExtensionTypeEnum.Integer) {
                return Text.GetInt ();
            }
            if (Type == ExtensionTypeEnum.DateTime) {
                return Text.GetDateTime ();
            }
            Console.WriteLine ("ExtensionType not supported ({0})", Type);
            return default(T);
        }

        /// <summary>
        /// Both the key and the entity must match; the key is compared first.
        /// </summary>
        public bool DoesMatch (int key, int entityKey)
        {
            if (KeyId != key) {
                return false;
            }
            return EntityId == entityKey;
        }

        /// <summary>
        /// Columns are read by name. All setters are private and the constructor sets nothing, so
        /// until this runs the numbers are 0 and Text is null.
        /// </summary>
        public void SetFromDb (IDbRowReader dbRowReader)
        {
            Id = dbRowReader.GetInt ("Id");
            EntityId = dbRowReader.GetInt ("EntityId");
            AttributeId = dbRowReader.GetNullableInt ("AttributeId");
            // Type is filled from the InnerType column, so the value that GetValueFromText branches
            // on is the stored extension type.
            InnerType = dbRowReader.GetInt ("InnerType");
            KeyId = dbRowReader.GetInt ("KeyId");
            Text = dbRowReader.GetString ("Text");
            Order = dbRowReader.GetInt ("Order");
            ParentId = dbRowReader.GetInt ("ParentId");
        }
    }

    public class ExtensionStore
    {
        private List<Extension> extensions;
        /// <summary>
        /// Values are added once and never removed. Failed lookups are not stored, so a missing key
        /// is searched again on every call.
        /// </summary>
        private Dictionary<MapKey, object> valueCache;

        public ExtensionStore (IEnumerable<Extension> extensions) {
            // The input is copied into a new list, so later changes to the source collection do
            // not reach the store.
            this.extensions = new List<Extension> (extensions);
            valueCache = new Dictionary<MapKey, object> ();
        }

        /// <summary>
        /// Equality uses EntityId and KeyId; the hash XORs them, so entity 3 with key 5 hashes to
        /// 6. Note that the second constructor takes the key first.
        /// </summary>
        internal class MapKey
        {
            public MapKey (Extension extension) {
                EntityId = extension.EntityId;
                KeyId = extension.KeyId;
            }
            public MapKey (int keyId, int Entityid)
            {
                EntityId = Entityid;
                KeyId = keyId;
            }

            internal int EntityId { get; set; }
            internal int KeyId { get; set; }

            public override bool Equals (object obj) {
                var mkObj = obj as MapKey;
                if (mkObj == null) {
                    return false;
                }
                return EntityId == mkObj.EntityId && KeyId == mkObj.KeyId;
            }

            public override int GetHashCode () {
                return EntityId ^ KeyId.GetHashCode ();
            }
        }

        /// <summary>
        /// A cached value is returned at once. Otherwise the lowest-Order match is converted,
        /// cached and unboxed to T. If nothing matches, the miss is logged and null is returned.
        /// </summary>
        public T? GetValue<T> (int key, int entityId) where T : struct
        {
            var mkey = new MapKey(key, entityId);
            if (valueCache.ContainsKey (mkey)) {
                return (T)valueCache [mkey];
            }
            var extension = GetExtensions (key, entityId).FirstOrDefault ();
            if (extension == null) {
                Console.WriteLine ("Key {0} for entity id {1} not found", key, entityId);
                return null;
            }
            var val = extension.GetValueFromText<T> ();
            valueCache.Add (mkey, val);
            return (T)val;
        }

        /// <summary>
        /// No cache is used; every call scans the list and returns the raw Text of the lowest-Order
        /// match.
        /// </summary>
        public string GetText (int key, int entityId)
        {
            var extension = GetExtensions (key, entityId).FirstOrDefault ();
            if (extension == null) {
                Console.WriteLine ("Key {0} for entity id {1} not found", key, entityId);
                return null;
            }
            return extension.Text;
        }

        /// <summary>
        /// The query is lazy, so each enumeration rescans the list.
        /// </summary>
        public IEnumerable<Extension> GetExtensions (int key, int entityId) {
            return extensions.Where (x => x.DoesMatch (key, entityId))
                .OrderBy (x => x.Order);
        }

        public IEnumerable<Extension> GetExtensions (int entityId) {
            return extensions.Where (x => x.EntityId == entityId)
                .OrderBy (x => x.Order);
        }

        /// <summary>
        /// Filters on ParentId rather than EntityId, returning the records whose parent is the
        /// given id.
        /// </summary>
        public IEnumerable<Extension> GetExtensionChild (int entityId) {
            return extensions.Where (x => x.ParentId == entityId )
                .OrderBy (x => x.Order);
        }
    }
}
