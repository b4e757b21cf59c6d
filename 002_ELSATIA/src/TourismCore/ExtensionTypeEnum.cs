/*
 * Enum-like struct over an int. Implicit conversions both ways let any integer become a value with
 * no range check, and == between two values compiles by converting both to int. The named types
 * run from 1 to 8, CustomBase is 100, and a default value holds 0.
 */
using System;

namespace TourismCore
{
	public struct ExtensionTypeEnum
	{
		private int value;

		public ExtensionTypeEnum(int i)
		{
			this.value = i;
		}

		public int EnumValue
		{
			get { return value; }
		}

		public static implicit operator int(ExtensionTypeEnum type)
		{
			return type.EnumValue;
		}

		public static implicit operator ExtensionTypeEnum(int i)
		{
			return new ExtensionTypeEnum(i);
		}

		public static readonly ExtensionTypeEnum Pdf = 1;
		public static readonly ExtensionTypeEnum URL = 2;
		public static readonly ExtensionTypeEnum Audio = 3;
		public static readonly ExtensionTypeEnum Decimal = 4;
		public static readonly ExtensionTypeEnum DateTime = 5;
		public static readonly ExtensionTypeEnum Integer = 6;
		public static readonly ExtensionTypeEnum Text = 7;
        public static readonly ExtensionTypeEnum Video = 8;
		public static readonly ExtensionTypeEnum CustomBase = 100;
	}
}
