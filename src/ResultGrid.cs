using System.ComponentModel;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>Shows the collected leads, one row each.</summary>
    public class ResultGrid : DataGridView
    {
        public BindingList<Lead> Datas
        {
            get { return (BindingList<Lead>)DataSource; }
            set { DataSource = value; }
        }
    }
}
