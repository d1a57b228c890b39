/*
 * Numeric setting whose values are keys of a label dictionary. The value is shown through its
 * label, or as the plain number when no label exists. Edits are accepted only as label text, which
 * is mapped back to its key, and the combo box allows picking labels only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DranoZa
{
	public class DtList : DtNumber
	{
		/* key must hold a uint! */
		internal Dictionary<uint, string> content;

		public DtList(Sl.SLPTR nkey, Dictionary<uint, string> list)
			: base(nkey)
		{
			content = list;
			cost = 0;
		}

		public DtList(Sl.SLPTR nkey, int _default, Dictionary<uint, string> list)
			: base(nkey)
		{
			this.def = _default;
			this.HasDefault = true;
			content = list;
			cost = 0;
		}

		public DtList(Sl.SLPTR nkey, int _default, int Kosten, Dictionary<uint, string> list)
			: base(nkey)
		{
			this.def = _default;
			this.HasDefault = true;
			content = list;
			cost = Kosten;
		}

		private string Translate(uint key)
		{
			if (content.ContainsKey(key))
				return content[key];
			else
				return key.ToString();
		}

		public override string NewTextValue
		{
			get { return Translate((uint)new_current_value); }

			set
			{
				// Text that is not a label is ignored: the value, the dirty flag and the UI signal
				// all stay unchanged. With duplicate labels, the first key in enumeration order
				// wins.
				if (!content.ContainsValue(value))
					return;

				foreach (KeyValuePair<uint, string> kvp in content)
				{
					if (kvp.Value == value)
					{
						new_current_value = kvp.Key;
						break;
					}
				}
				_dirty = (this.current_value != this.new_current_value); // set dirty when value !eq machinevalue
				Sig_onUIUpdate();
			}
		}

		public override string TextValue
		{ get { return Translate((uint)current_value); } }

		public override string SerializedValue
		{
			get
			{ return base.SerializedValue; }
			set
			{ 
				// A failed parse sets new_current_value to 0, as TryParse does; no UI update is
				// signalled here.
				double.TryParse(value, out new_current_value);
				_dirty = (this.current_value != this.new_current_value); // set dirty when value !eq machinevalue
			}
		}

		public override string DefaultValue
		{
			get
			{
				// A negative default means there is no default label.
				if (def < 0)
					return "";
				else
					return Translate((uint)def);
			}
		}

		public override void SetupEditSuggestions(ComboBox cb)
		{
			UInt32 idx = 0;
			int tmp_sel = 0;
			foreach (uint k in content.Keys)
			{
				// Preselects the pending key while the item is dirty, otherwise the applied one;
				// if neither matches, index 0 is selected.
				if ((!this.IsDirty && k == (int)this.current_value) || (this.IsDirty && k == this.new_current_value))
				{
					tmp_sel = (int)idx;
				}
				cb.Items.Add(content[k]);
				++idx;
			}
			cb.SelectedIndex = tmp_sel;
			cb.DropDownStyle = ComboBoxStyle.DropDownList;
		}
	};
}
