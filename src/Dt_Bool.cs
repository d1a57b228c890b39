/*
 * Represents yes/no parameters. DtBool keeps a current and a pending boolean and converts them to
 * and from one machine byte, localized labels, a "0"/"1" serialization and a two-item drop-down.
 * DtBoolDirection only swaps the labels for standard/reverse.
 */
using System;
using System.Windows.Forms;

namespace DranoZa
{
    public class DtBool : Dt
    {
        /// <summary>
        /// Current value, set from the machine byte or copied from the pending value by
        /// ApplyNewValue.
        /// </summary>
        public bool native_value;
        public bool new_native_value;
        protected bool _dv = false;
        protected virtual string StrYes => L10n.L("yes");
        protected virtual string StrNo => L10n.L("no");

        public DtBool(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        public DtBool(Sl.SLPTR _nkey, int Cost)
            : base(_nkey)
        {
            cost = Cost;
        }

        /// <summary>
        /// Only this constructor marks a default as present.
        /// </summary>
        public DtBool(Sl.SLPTR _nkey, bool _default)
            : base(_nkey)
        {
            _dv = _default;
            HasDefault = true;
        }

        public override string DefaultValue => _dv ? StrYes : StrNo;

        protected override void ApplyNewValue()
        {
            native_value = new_native_value;
        }

        /// <summary>
        /// Any text other than exactly the yes label becomes false; the entry is dirty only when
        /// that differs from the current value.
        /// </summary>
        public override string NewTextValue
        {
            get => new_native_value ? StrYes : StrNo;
            set
            {
                new_native_value = value.Equals(StrYes);
                _dirty = new_native_value != native_value;
                Sig_onUIUpdate();
            }
        }

        public override string TextValue => native_value ? StrYes : StrNo;

        /// <summary>
        /// Any string other than "0" reads as true; unlike NewTextValue, no UI update is signalled.
        /// </summary>
        public override string SerializedValue
        {
            get => native_value ? "1" : "0";
            set
            {
                new_native_value = !value.Equals("0");
                _dirty = new_native_value != native_value;
            }
        }

        /// <summary>
        /// The getter encodes the pending value as 0xFF or 0x00, while the setter fills the current
        /// value from bit 0 only, so 0x02 reads as false.
        /// </summary>
        public override byte[] MachineValue
        {
            get => new[] { (byte)(new_native_value ? 0xFF : 0x00) };
            set
            {
                native_value = (value[0] & 0x01) == 1;
                base.MachineValue = value;
            }
        }

        public override byte[] MachineDefaultValue
        {
            set
            {
                // Any nonzero byte counts as a true default.
                _dv = value[0] != 0;
                base.MachineDefaultValue = value;
            }
        }

        /// <summary>
        /// Index 0 is no and index 1 is yes, and a dirty entry preselects its pending value;
        /// DropDownList limits input to these two labels.
        /// </summary>
        public override void SetupEditSuggestions(ComboBox cb)
        {
            base.SetupEditSuggestions(cb);
            cb.Items.Add(StrNo);
            cb.Items.Add(StrYes);
            cb.SelectedIndex = (IsDirty ? new_native_value : native_value) ? 1 : 0;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>
    /// Same storage as DtBool, with standard/reverse labels in place of no/yes.
    /// </summary>
    public class DtBoolDirection : DtBool
    {
        public DtBoolDirection(Sl.SLPTR _nkey)
            : base(_nkey)
        {
        }

        protected override string StrYes => L10n.L("reverse");
        protected override string StrNo => L10n.L("standard");
    }
}
