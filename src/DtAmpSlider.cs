/*
 * Ampere setting with one decimal, edited through a slider grid control instead.
 */
using System.Windows.Forms;

namespace DranoZa
{
	public class DtAmpSlider : DtAmp
	{
		public DtAmpSlider(Sl.SLPTR nkey)
			: base(nkey)
		{
			prec = 1;
		}
		public override DranoZa.MultiGrid.Grid GetGridControl()
		{
			return new DranoZa.MultiGrid.Slider(this);
		}
	};
}
