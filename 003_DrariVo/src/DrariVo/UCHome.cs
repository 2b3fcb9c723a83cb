/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace DrariVo
{
	public partial class UCHome : UserControl
	{
		public UCHome()
		{
			InitializeComponent();
		}
	}
}
