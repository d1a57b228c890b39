/*
 * List setting for a product's minor id, filled with the variants of one base product. Each entry
 * is labelled with its minor in two hex digits, plus the short name when verbose, so minor 10
 * gives "0A" and the name. Unknown variants and duplicate minors are logged and skipped. The base
 * product is added even when the variant list omits it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DranoZa
{
	public class DtVariant : DtList
	{
		readonly bool flVerbose;
		protected void AddProduct(TProduct p)
		{
			if (!content.ContainsKey(p.Minor))
				content.Add(p.Minor, p.Minor.ToString("X2") + (flVerbose ? " " + p.ShortName : ""));
			else
				Logger.Msg("minor " + p.Minor.ToString("X2") + " already exists " + p.ShortName, Logger.LogLevel.NOSAVE);
		}

		public DtVariant(TProduct baseProduct, UInt16[] variants, bool _verbose = true) 
			: base(Sl.SLPTR.MINOR, null)
		{
			flVerbose = _verbose;
			this.IsProgrammable = true;
			this.content = new Dictionary<uint, string>();
			Boolean haveBase = false;
			foreach (UInt16 Vminor in variants)
			{
				if (Vminor == baseProduct.Minor)
				{
					haveBase = true;
					AddProduct(baseProduct);
				}
				else
				{
					TProduct v = TProduct.Find(baseProduct.Major, Vminor, false);
					if (v == null)
						Logger.Msg("warning: " + baseProduct.Major.ToString() + ":" + Vminor.ToString() + " not found", Logger.LogLevel.NOSAVE);
					else
						AddProduct(v);
				}
			}
			if (!haveBase)
			{
				Logger.Msg("warning: adding ommited base product", Logger.LogLevel.NOSAVE);
				AddProduct(baseProduct);
			}
		}

	};
}
