/*
 * Numeric device settings that keep a value in human units and convert it to and from the
 * machine's raw number, through the m2h/h2m delegates or through ForHuman/ForMachine overrides in
 * subclasses. A value read from the machine lands in current_value via the MachineValue setter.
 * The length of that byte array also fixes the byte width used later for writing and for
 * MachineDefaultValue. User edits go through NewTextValue into new_current_value, are clamped to
 * min/max when a range is set, and mark the item dirty. The MachineValue getter then encodes that
 * pending value. The subclasses differ only in conversion formula, precision, unit or text
 * display.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace DranoZa
{
	public class DtNumber : Dt
	{
		public delegate double get_readable_t(double v);
		/// <summary>
		/// Machine-to-human conversion, called through ForHuman; it is the identity unless a
		/// constructor or subclass assigns another delegate.
		/// </summary>
		internal get_readable_t m2h = delegate (double v) { return v; };

		public delegate double set_readable_t(double v);
		/// <summary>
		/// Human-to-machine conversion, called through ForMachine; it is the identity by default,
		/// like m2h.
		/// </summary>
		internal set_readable_t h2m = delegate (double v) { return v; };

		/// <summary>
		/// Byte width of the machine encoding. Every MachineValue set overwrites it with the
		/// received array length, and the getter encodes any width other than 1 or 4 as 2 bytes.
		/// </summary>
		public int bytes = 2;

		/// <summary>
		/// Value last received from the machine, in human units.
		/// </summary>
		public double current_value;
		/// <summary>
		/// Pending value from user input; it becomes current_value only through ApplyNewValue.
		/// </summary>
		public double new_current_value;
		protected double _def;
		/// <summary>
		/// Any assignment to def also marks HasDefault, including the one made by
		/// MachineDefaultValue.
		/// </summary>
		public double def 
		{
			set
			{
				_def = value;
				this.HasDefault = true;
			}
			get { return _def; }
		}
		protected double min;
		protected double max;
		public bool has_minmax;
		public bool requiresMinMax;

		public override bool IsProgrammable
		{
			get
			{
				// Not programmable while a range is required but SetMin, SetMax or SetMinMax has
				// never been called; otherwise the base decides.
				if (requiresMinMax && !has_minmax)
					return false;
				else
					return base.IsProgrammable;
			}
			set { base.IsProgrammable = value; }
		}

		public int prec; /* digits after comma */

		/// <summary>
		/// MachineValue and MachineDefaultValue convert only through these two, so subclasses
		/// override them to replace the delegates.
		/// </summary>
		public virtual double ForMachine(double i) { return h2m(i); }
		public virtual double ForHuman(double i) { return m2h(i); }

		public DtNumber(Sl.SLPTR _nkey) : base(_nkey) { }
		public DtNumber(Sl.SLPTR _nkey, double _default, double _min, double _max, int _prec, get_readable_t gr, set_readable_t sr, string _unit = "")
			: base(_nkey)
		{ 
			// A null gr or sr keeps the identity conversion. The range is set last, so has_minmax
			// is true after this constructor.
			if(gr != null)
				m2h = gr;
			if(sr != null)
				h2m = sr;
			cost = 0;
			prec = _prec;
			unit = _unit;
			this.SetDefault(_default);
			this.SetMinMax(_min, _max); 
		}

		/// <summary>
		/// Same as the constructor above, except that the cost comes from the caller instead of
		/// being 0.
		/// </summary>
		public DtNumber(Sl.SLPTR _nkey, double _default, double _min, double _max, int _prec, int _cost, get_readable_t gr, set_readable_t sr, string _unit = "")
			: base(_nkey)
		{ 
			if(gr != null)
				m2h = gr;
			if(sr != null)
				h2m = sr;
			cost = _cost;
			prec = _prec;
			unit = _unit;
			this.SetDefault(_default);
			this.SetMinMax(_min, _max); 
		}

		public virtual void SetDefault(double _def)
		{
			this.def = _def;
			this.HasDefault = true;
		}

		public int Cost { get { return cost; } }
		public double Min { get { return min; } }
		public double Max { get { return max; } }

		public virtual void SetMin(double _min)
		{
			// Setting only one bound still enables range checks; the other bound keeps its
			// previous value, which is 0 if it was never set.
			min = _min;
			has_minmax = true;
		}

		public virtual void SetMax(double _max)
		{
			max = _max;
			has_minmax = true;
		}

		public virtual void SetMinMax(double _min, double _max)
		{
			min = _min;
			max = _max;
			has_minmax = true;
		}

		public virtual string RangeToString()
		{
			// Bounds use plain ToString, so they follow the current culture and ignore prec.
			return min.ToString() + " ; " + max.ToString() + (this.unit == null ? "" : " " + this.unit);
		}

		protected override void ApplyNewValue()
		{ current_value = new_current_value; }

		public override bool HasInvalidValue()
		{
			// Checks the applied value, not the pending one, which NewTextValue has already
			// clamped.
			return has_minmax && (current_value < min || current_value > max);
		}

		private string MyFormat(double nr)
		{
			// Formats with prec decimals, a leading zero below 1, a minus sign instead of
			// parentheses and no digit grouping; for example, 0.5 with prec 2 gives 0.50.
			return Microsoft.VisualBasic.Strings.FormatNumber(
				nr,
				prec,
				Microsoft.VisualBasic.TriState.True,
				Microsoft.VisualBasic.TriState.False,
				Microsoft.VisualBasic.TriState.False);
		}

		public override string NewTextValue
		{
			get { return MyFormat(new_current_value); }

			set
			{
				try
				{
					// Commas become dots so that text typed with either separator parses under the
					// invariant culture; for example, "1,5" gives 1.5.
					value = value.Replace(",", ".");

					new_current_value = double.Parse(value, CultureInfo.InvariantCulture);
					// Out-of-range input is clamped, not rejected: with range 0..100, "150" stores
					// 100.
					if (has_minmax)
					{
						if (new_current_value < min)
							new_current_value = min;
						else if (new_current_value > max)
							new_current_value = max;
					}
				}
				catch (Exception) { }
				// If parsing fails, new_current_value keeps its previous value, but the dirty flag
				// and the UI signal are still refreshed.
				_dirty = (this.current_value != this.new_current_value); // set dirty when value !eq machinevalue
				Sig_onUIUpdate();
			}
		}

		public override string TextValue
		{ get { return MyFormat(current_value); } }

		public override string SerializedValue
		{
			// Uses the invariant culture so that saved text does not depend on the UI language.
			get
			{ return current_value.ToString(CultureInfo.InvariantCulture); }
			set
			{ base.SerializedValue = value; }
		}

		public override string DefaultValue
		{ get { return MyFormat(def); } }

		public override byte[] MachineValue
		{
			get
			{
				switch (bytes)
				{
					// Encodes the pending value after ForMachine, and the cast truncates. With
					// DtAmp, 1.2345 becomes 1234.5 and is sent as 1234.
					case 1: return new byte[] { (byte)ForMachine(new_current_value) };
					case 4: return Misc.Le32mkba((uint)ForMachine(new_current_value));
					case 2:
					default: return Misc.Le16mkba((ushort)ForMachine(new_current_value));
				}
			}
			set
			{
				// The remembered width drives later encoding and MachineDefaultValue decoding.
				bytes = value.Length;
				try
				{
					switch (bytes)
					{
						case 1:
							current_value = ForHuman(value[0]);
							break;
						case 2:
							current_value = ForHuman(Misc.Ba2le16(value, 0));
							break;
						case 4:
							current_value = ForHuman(Misc.Ba2le32(value, 0));
							break;
						// An unsupported length leaves current_value unchanged, but the bytes are
						// still passed to the base.
						default:
							Logger.Msg("panic! invalid number length " + bytes.ToString(), Logger.LogLevel.NOSAVE);
							break;
					}
					base.MachineValue = value;
				}
				catch (Exception)
				{
					// When decoding throws, the base setter is skipped and only this log entry
					// remains.
					Logger.Msg("error setting number! " + VarName, Logger.LogLevel.NOSAVE);
				}
			}
		}

		public override byte[] MachineDefaultValue
		{
			set
			{
				try
				{
					// Decodes with the width last learned from MachineValue, so a default received
					// before any value is read as 2 bytes.
					switch (bytes)
					{
						case 1:
							def = ForHuman(value[0]);
							break;
						case 2:
							def = ForHuman(Misc.Ba2le16(value, 0));
							break;
						case 4:
							def = ForHuman(Misc.Ba2le32(value, 0));
							break;
						default:
							Logger.Msg("panic! invalid number length " + bytes.ToString(), Logger.LogLevel.NOSAVE);
							break;
					}
					base.MachineDefaultValue = value;
				}
				catch(Exception)
				{
					Logger.Msg("error setting default number! " + VarName, Logger.LogLevel.NOSAVE);
				}
			}

		}

		/// <summary>
		/// Target number of intervals between min and max for the suggestion list.
		/// </summary>
		const int DEFAULT_STEPS = 8;

		private double GetANicerStepSize(double stepsize)
		{
			// Rounds a step up to 1/8, 1/4 or 1/2 of the power of ten above it, or to that power
			// itself. For 12.5 the power is 100; 12.5 is not below 12.5 but is below 25, so 25
			// results. A step of 3 gives 5, and 0.3 gives 0.5.
			double _lOrder = Math.Pow(10, Math.Truncate(Math.Log10(stepsize) + 1));
			int[] lSteps = new int[] { 8, 4, 2 };
			foreach (int key in lSteps)
			{
				if (stepsize < (_lOrder / key))
					return _lOrder / key;
			}
			return _lOrder;
		}

		public override void SetupEditSuggestions(ComboBox cb)
		{
			base.SetupEditSuggestions(cb);
			if (!this.has_minmax)
			{
				return;
			}
			// only one item
			if (this.HasDefault && this.min == this.max && this.current_value == this.min)
			{
				// A fixed range whose value already equals its single point shows just that text,
				// with no list.
				cb.Text = this.TextValue;
				return;
			}
			// Example with range 0..100 and prec 0: 100/8 = 12.5, which GetANicerStepSize raises
			// to 25, giving the items 0, 25, 50, 75, 100.
			double _stepSize = (this.max - this.min) / DEFAULT_STEPS;

			// Scale for the smallest step that prec allows; smaller steps are raised to 1/_iPrec,
			// for example 0.01 for prec 2.
			int _iPrec = (int)Math.Pow(10, this.prec);
			if (_stepSize < 1.0/_iPrec)
			{
				_stepSize = 1.0/_iPrec;
			}
			else if (_stepSize > 1.0/_iPrec)
			{
				// make a our step size a fairly round value
				_stepSize = this.GetANicerStepSize(_stepSize);
			}

			cb.Items.Add(Microsoft.VisualBasic.Strings.FormatNumber(this.min, this.prec, 
				Microsoft.VisualBasic.TriState.True, 
				Microsoft.VisualBasic.TriState.False, 
				Microsoft.VisualBasic.TriState.False));

			if (_stepSize > 0)
			{
				// The first step is aligned to a multiple of the step size: min 3 with step 25
				// starts at 25.
				double _curStepValue = Math.Truncate((this.min + _stepSize) / _stepSize) * _stepSize;

				// Values are compared after scaling by _iPrec and rounding to integers, so a
				// running sum that differs from max only past prec decimals stops the loop. At
				// most DEFAULT_STEPS intermediate items are added.
				for (int n = 0; (Convert.ToInt32(_curStepValue * _iPrec) < Convert.ToInt32(this.max * _iPrec)) && n < DEFAULT_STEPS; n++)
				{
					cb.Items.Add(Microsoft.VisualBasic.Strings.FormatNumber(_curStepValue, this.prec,
						Microsoft.VisualBasic.TriState.True,
						Microsoft.VisualBasic.TriState.False,
						Microsoft.VisualBasic.TriState.False));
					_curStepValue += _stepSize;
				}
			}

			// max is appended last, so the list always shows both endpoints.
			cb.Items.Add(Microsoft.VisualBasic.Strings.FormatNumber(this.max, this.prec,
				Microsoft.VisualBasic.TriState.True,
				Microsoft.VisualBasic.TriState.False,
				Microsoft.VisualBasic.TriState.False));
		}
	};

	/// <summary>
	/// Integer form of DtNumber with precision 0 and either the identity conversion or the supplied
	/// one.
	/// </summary>
	public class DtInt : DtNumber
	{
		public DtInt(Sl.SLPTR nkey) : base (nkey) { }
		public DtInt(Sl.SLPTR nkey, string _unit) : base (nkey) 
		{ 
			this.unit = _unit; 
		
		}
		public DtInt(Sl.SLPTR nkey, int _default, int _min, int _max, string _unit = "") : base(nkey, _default, _min, _max, 0, null, null, "") 
		{
			this.unit = _unit;
		}
		public DtInt(Sl.SLPTR nkey, int _default, int _min, int _max, int _cost, string _unit = "") : base(nkey, _default, _min, _max, 0, _cost, null, null, "")
		{
			this.unit = _unit;
		}
		public DtInt(Sl.SLPTR _nkey, double _default, double _min, double _max, get_readable_t gr, set_readable_t sr, string _unit = "")
			: base(_nkey, _default, _min, _max, 0, gr, sr, _unit) { }
	};

	public class DtImpulse : DtInt
	{
		public DtImpulse(Sl.SLPTR nkey) : base(nkey)
		{
			this.unit = "rpm";
		}

		public override double ForHuman(double i)
		{
			// Shows the raw count as 30,000,000 divided by it: raw 1000 shows 30000 rpm, and raw 0
			// shows 0 instead of dividing by zero.
			return (i != 0.0) ? 30.0*1000000.0 / i : 0.0;
		}

	};

	/// <summary>
	/// Machine values are thousandths of the shown amperes: raw 1500 shows 1.5 A with one decimal.
	/// </summary>
	public class DtAmp : DtNumber
	{
		protected static double AmpM2H(double v)
		{ return (v / 1000.0); }
		protected static double AmpH2M(double v)
		{ return (v * 1000.0); }

		public DtAmp(Sl.SLPTR nkey, double _default, double _min, double _max)
			: base(nkey, _default, _min, _max, 1, AmpM2H, AmpH2M, "") { this.unit = "A"; }

		public DtAmp(Sl.SLPTR nkey, double _default, double _min, double _max, int _cost)
			: base(nkey, _default, _min, _max, 1, _cost, AmpM2H, AmpH2M, "") { this.unit = "A"; }

		/// <summary>
		/// This constructor sets no range, so values are not clamped until one is set.
		/// </summary>
		public DtAmp(Sl.SLPTR nkey) : base(nkey)
		{
			prec = 1;
			m2h = AmpM2H;
			h2m = AmpH2M;
			unit = "A";
		}
	};

	public class DtV120K1M : DtNumber
	{
		public override double ForHuman(double i)
		{
			// Scales a 1024-step reading by 3.3 and then by 1120/120; raw 512 gives 0.5 * 3.3 *
			// 9.33 ≈ 15.40 V.
			return (i / 1024.0) * 3.3 * (1000.0 + 120.0) / 120.0;
		}

		public DtV120K1M(Sl.SLPTR nkey)
			: base(nkey)
		{
			prec = 2;
			unit = "V";
		}
	};

    public class DtVDiv : DtNumber
    {
		readonly double iVoltage = 3.3;
		readonly int hRes = 1;
		readonly int lRes = 1;
		readonly int bitResolution = 10;
		public override double ForHuman(double i)
        {
            // The same form with configurable factors: hRes 10, lRes 1 and 10 bits turn raw 1024
            // into 1 * 3.3 * 11 = 36.3 V.
            return (i / (1<<this.bitResolution)) * this.iVoltage * (this.hRes + this.lRes) / this.lRes;
        }

		public DtVDiv(Sl.SLPTR nkey, int _hRes, int _lRes, double _iV = 3.3, int _bitResolution = 10)
            : base(nkey)
        {
            prec = 2;
            unit = "V";
			this.hRes = _hRes;
			this.lRes = _lRes;
			this.iVoltage = _iV;
			this.bitResolution = _bitResolution;
        }
    }
    public class DtAin : DtNumber
	{
		public override double ForHuman(double i)
		{
			// Same scaling as DtV120K1M but with 2220/220; raw 310 gives about 10.08 V.
			return (i / 1024.0) * 3.3 * 2220.0 / 220.0;
		}

		public DtAin(Sl.SLPTR nkey)
			: base(nkey)
		{
			prec = 2;
			unit = "V";
		}
	};

	public class DtAinDual : DtNumber
	{
		public DtAinDual(Sl.SLPTR nkey)
			: base(nkey)
		{
		}
		public override string TextValue
		{ get 
			{
				// Derives two readings from one raw value: raw 100 gives "3.25 V / 3091 uA". prec
				// and unit are not used here.
				return String.Format("{0:0.00}", ((current_value / 1024.0) * 3.3 * 2220.0 / 220.0) ) + " V / " 
					+ String.Format("{0:0}", (current_value * 30.908203125)) + " uA";
			} }
	};

	public class DtAmpLine : DtNumber
	{
		public override double ForHuman(double i)
		{
			// Raw 1000 gives about 25891 uA; prec stays 0, so no decimals are shown.
			return (i * 1000000.0 * 3.3 * 470.0) / 59904000.0;
		}

		public DtAmpLine(Sl.SLPTR nkey)
			: base(nkey)
		{
			unit = "uA";
		}
	};

	public class DtTemp : DtNumber
	{
		public override double ForHuman(double i)
		{
			Int32 ia;
			// Truncated to whole units after scaling, and results at or below 500 clamp to 0. Raw
			// 200 gives 644, minus 500 is 144, shown as 14.4 C.
			ia = (Int32)((1000.0 * i / 1024.0) * 3.3);
			ia = (ia > 500) ? ia - 500 : 0;
			return Convert.ToDouble(ia) / 10.0; 
		}

		public DtTemp(Sl.SLPTR nkey)
			: base(nkey)
		{
			unit = "C";
			prec = 1;
		}
	};
}
