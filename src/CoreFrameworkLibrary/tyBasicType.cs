/*
 * Wraps each built-in boolean, character and numeric value type in a struct holding one private
 * field, exposed through a Value property. Implicit operators convert in both directions, so a
 * wrapper and its primitive can be assigned to each other. A wrapper used in a condition or in
 * arithmetic first turns back into its primitive. No wrapper adds checks of its own: defaults,
 * ranges, overflow and ToString text all come from the wrapped type, with ToString going through
 * System.Convert.ToString. tyus32Int also converts to int, and tys64Int also converts from string.
 */
using System;

using System.Runtime.CompilerServices;

namespace CoreFrameworkLibrary
{
    /// <summary>
    /// A default tyBoolean holds false. ToString gives "True" or "False" regardless of culture.
    /// </summary>
    public struct tyBoolean
    {
        private Boolean FValue;

        /// <summary>
        /// Being a struct, a copy is independent: after var b = a; b.Value = true; a keeps its old
        /// value. The same holds for every wrapper here.
        /// </summary>
        public Boolean Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyBoolean(bool piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyBoolean(bool piValue)
        {
            return new tyBoolean(piValue);
        }

        /// <summary>
        /// Lets a tyBoolean stand directly in an if or while condition, converting through this
        /// operator.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator bool(tyBoolean pi_Obj)
        {
            return pi_Obj.Value;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
    }

    /// <summary>
    /// A default tyChar holds '\0'. ToString returns a one-character string, so 'A' gives "A".
    /// </summary>
    public struct tyChar
	{
		private Char FValue;

        public Char Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyChar(char piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
			
		public static implicit operator tyChar(char piValue) 
		{ 
			return new tyChar(piValue); 
		}

        /// <summary>
        /// Arithmetic goes through char and then int, as for char itself: a tyChar holding 'A' plus
        /// 1 yields the int 66.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator char(tyChar tyObj)
		{
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			return System.Convert.ToString(FValue);
		}
	}

	/// <summary>
	/// Holds -128 through 127. Adding two tySByte values converts each to sbyte and then to int, so
	/// 100 + 100 yields the int 200 rather than wrapping.
	/// </summary>
	public struct tySByte 
	{		 
		private SByte FValue;

        public SByte Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tySByte(sbyte piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tySByte(sbyte piValue) 
		{ 
			return new tySByte(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator sbyte(tySByte tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// Holds 0 through 255. As with tySByte, sums are computed as int, so 200 + 200 gives 400.
	/// </summary>
	public struct tyByte
	{		 
		private Byte FValue;
		
		public Byte Value
		{
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return this.FValue;
			}
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				this.FValue = value;
			}
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyByte(byte piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyByte(byte piValue) 
		{ 
			return new tyByte(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator byte(tyByte tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			return System.Convert.ToString(FValue);
		}
	}

	/// <summary>
	/// Holds -32768 through 32767. Only short converts in implicitly, so assigning an int variable
	/// needs an explicit cast to short first.
	/// </summary>
	public struct tys16Int
	{		 
		private Int16 FValue;

        public Int16 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tys16Int(Int16 piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tys16Int(short piValue) 
		{ 
			return new tys16Int(piValue); 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator short(tys16Int tyObj) 
		{ 
			return tyObj.Value; 
		}
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// Holds 0 through 65535. It converts out to ushort, and from there to int, uint, long and
	/// other wider types through the standard widening conversions.
	/// </summary>
	public struct tyus16Int
	{		 
		private UInt16 FValue;

        public UInt16 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyus16Int(UInt16 piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyus16Int(ushort piValue) 
		{ 
			return new tyus16Int(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator ushort(tyus16Int tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// Arithmetic runs as int, so in an unchecked context a tys32Int holding int.MaxValue plus 1
	/// wraps to int.MinValue, exactly as int does.
	/// </summary>
	public struct tys32Int
	{	 
		private Int32 FValue;

        public Int32 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tys32Int(int piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tys32Int(int piValue) 
		{ 
			return new tys32Int(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator int(tys32Int tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			return System.Convert.ToString(FValue);
		}
	}

	/// <summary>
	/// Converts out to both uint and int.
	/// </summary>
	public struct tyus32Int
	{		 
		private UInt32 FValue;

        public UInt32 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyus32Int(UInt32 piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyus32Int(uint piValue) 
		{ 
			return new tyus32Int(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator uint(tyus32Int tyObj) 
		{ 
			return tyObj.Value; 
		}

        /// <summary>
        /// Values above int.MaxValue turn negative in an unchecked context: 3000000000 becomes
        /// -1294967296. Under checked arithmetic the cast throws OverflowException instead. Values
        /// up to 2147483647 pass unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator int(tyus32Int pivalue)
        {
            return (int)pivalue.Value;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// Accepts long values and, through the operator below, strings.
	/// </summary>
	public struct tys64Int
	{		 
		private Int64 FValue;

        public Int64 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tys64Int(Int64 piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tys64Int(long piValue) 
		{ 
			return new tys64Int(piValue); 
		} 

        /// <summary>
        /// Parses with Convert.ToInt64 under the current culture. "42" and " 42 " give 42, and a
        /// null string gives 0. "abc" throws FormatException, and "9223372036854775808" throws
        /// OverflowException. Because the operator is implicit, assigning any string to a tys64Int
        /// parses it at that point, with no cast visible in the source.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tys64Int(string piValue) 
		{ 
			return new tys64Int(System.Convert.ToInt64(piValue)); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator long(tys64Int tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}
	
	/// <summary>
	/// Holds 0 through 18446744073709551615, and ToString of that maximum prints all 20 digits.
	/// Only ulong converts in, so a long value needs an explicit cast to ulong first.
	/// </summary>
	public struct tyus64Int
	{		 
		private UInt64 FValue;

        public UInt64 Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyus64Int(UInt64 piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyus64Int(ulong piValue) 
		{ 
			return new tyus64Int(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator ulong(tyus64Int tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// A tySingle can be used where a double is expected, by converting to float and then widening;
	/// 0.1f then reads as about 0.100000001490116. ToString follows the current culture, so 1.5f
	/// prints "1,5" where the decimal separator is a comma.
	/// </summary>
	public struct tySingle
	{		 
		private Single FValue;

        public Single Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tySingle(float piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tySingle(float piValue) 
		{ 
			return new tySingle(piValue); 
		} 

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator float(tySingle tyObj) 
		{ 
			return tyObj.Value; 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}
	
	/// <summary>
	/// A default tys64Float holds 0.0. NaN and infinities pass through both conversions unchanged,
	/// and ToString follows the current culture as for tySingle.
	/// </summary>
	public struct tys64Float
	{		 
		private Double FValue;

        public Double Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tys64Float(Double piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tys64Float(double piValue) 
		{ 
			return new tys64Float(piValue); 
		} 


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator double(tys64Float tyObj) 
		{ 
			return tyObj.Value; 
		}


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}

	/// <summary>
	/// Decimal keeps its scale, so a tyDecimal holding 1.50m prints "1.50", with the culture's
	/// separator, rather than "1.5". There is no implicit conversion to or from double, so mixing
	/// it with tys64Float needs an explicit cast.
	/// </summary>
	public struct tyDecimal
	{		 
		private Decimal FValue;
         
        public Decimal Value
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return this.FValue;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this.FValue = value;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public tyDecimal(Decimal piValue)
        {
            FValue = piValue;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator tyDecimal(decimal piValue) 
		{ 
			return new tyDecimal(piValue); 
		}

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator decimal(tyDecimal tyObj) 
		{ 
			return tyObj.Value; 
		}
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return System.Convert.ToString(FValue);
        }
	}
}
