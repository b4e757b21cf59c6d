/*
 * Uses the same int-backed pattern as ExtensionTypeEnum for sort choices: any int converts
 * implicitly, the named options are 1 to 4 and CustomBase is 100. A default value holds 0, which
 * matches no named option.
 */
namespace TourismCore
{
	public struct SortOptionEnum
	{
		private int value;

		public SortOptionEnum(int i)
		{
			this.value = i;
		}

		public int EnumValue
		{
			get { return value; }
		}

		public static implicit operator int(SortOptionEnum type)
		{
			return type.EnumValue;
		}

		public static implicit operator SortOptionEnum(int i)
		{
			return new SortOptionEnum(i);
		}

		public static readonly SortOptionEnum ByName = 1;
		public static readonly SortOptionEnum ByDistance = 2;
        public static readonly SortOptionEnum ByAttribute = 3;
        public static readonly SortOptionEnum ByAttributeDesc = 4;
		public static readonly SortOptionEnum CustomBase = 100;
	}
}
