/*
 * Text setting whose machine form is a fixed-length byte array. The length received by the
 * MachineValue setter becomes maxlen, and encoding pads or cuts the pending text to that length.
 * User edits land in new_current_value and mark the item dirty; ApplyNewValue later copies them
 * into current_value.
 */
using System;
using System.Windows.Forms;

namespace DranoZa
{
	public class DtString : Dt
	{
		protected int maxlen;
		protected string current_value = "";
		protected string new_current_value = "";
		protected string def = "";

		public DtString(Sl.SLPTR _nkey) : base(_nkey) {  }
		public DtString(Sl.SLPTR _nkey, string str)
			: base(_nkey) { current_value = str; loaded = true; }

		public override bool IsSet
		{
			get { return (current_value.Length > 0); }
		}

		/// <summary>
		/// Only non-empty text counts, so an empty default means no default.
		/// </summary>
		public override bool HasDefault
		{
			get { return def.Length != 0; }
		}

        public override bool DefaultDiffers()
        {
            return !current_value.Equals(this.def);
        }

		protected internal void SetDefault(string d)
		{ def = d; }

		protected override void ApplyNewValue()
		{ current_value = new_current_value; }

		public override string NewTextValue
		{
			get { return new_current_value; }

			set 
			{
                new_current_value = value;
                _dirty = (this.current_value != this.new_current_value); // set dirty when value !eq machinevalue
				Sig_onUIUpdate();
			}
		}

		public override string TextValue
		{ get { return current_value; } }

		public override byte[] MachineValue
		{
			get 
			{ 
                // Before any MachineValue set, maxlen is 0 and the result is empty.
                byte[] data = Misc.Str2ba(this.new_current_value);
                Array.Resize<byte>(ref data, maxlen); // extend to full length expected by the machine
                return data;
			}
			set { maxlen = value.Length; current_value = Misc.Ba2str(value);  base.MachineValue = value; }
		}
		public override string DefaultValue
		{ get { return def; } }

		public override byte[] MachineDefaultValue
		{
			set { def = Misc.Ba2str(value);  base.MachineDefaultValue = value; }
		}
	};

	public class DtLongString : DtString
	{
		public DtLongString(Sl.SLPTR _nkey)
			: base(_nkey)
		{ }

		/// <summary>
		/// Replaces the base grid control with the long-text one, bound to the shared EScalar
		/// object.
		/// </summary>
		public override MultiGrid.Grid GetGridControl()
		{
			return new MultiGrid.PlainVarLong(this, G.iSBusApp.EScalar);
		}
	};
}
