using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
  partial class FrmCommercialguruComSgSetting
  {
    private void InitializeComponent()
    {
      UILabel Label(int x, int y, string text = "") => new UILabel { Location = new Point(x, y), AutoSize = true, Text = text };
      UITextBox Box(int x, int y, int width) => new UITextBox { Bounds = new Rectangle(x, y, width, 23) };

      TabOptions = new TabPage();
      TabOptions.Controls.AddRange(new Control[]
      {
        LblLogin = Label(10, 10),
        LblUsername = Label(20, 38), Username = Box(150, 35, 200),
        LblPassword = Label(20, 66), Password = new UITextBox { Bounds = new Rectangle(150, 63, 200, 23), PasswordChar = '*' },
        LblOptions = Label(10, 102),
        LblPhoneFormat = Label(20, 130, "Phone format"),
        PhoneFormat = new UIComboBox { Bounds = new Rectangle(150, 127, 200, 23), DropDownStyle = ComboBoxStyle.DropDownList },
        LblFilterPhoneInitial = Label(20, 158, "Phone initial"), FilterPhoneInitial = Box(150, 155, 200),
        FilterPhoneInitialInfo = Label(150, 182),
        IsSaveOnlyHasPhone = new UICheckBox { Bounds = new Rectangle(20, 204, 330, 23) },
        LblInterval = Label(10, 240),
        LblIntervalList = Label(20, 268), IntervalListMin = Box(150, 265, 50), uiLabel11 = Label(204, 268, "-"),
        IntervalListMax = Box(218, 265, 50), LblSecond1 = Label(274, 268),
        LblIntervalNextPage = Label(20, 296), IntervalNextPageMin = Box(150, 293, 50), uiLabel7 = Label(204, 296, "-"),
        IntervalNextPageMax = Box(218, 293, 50), LblSecond2 = Label(274, 296),
        LblIntervalDetail = Label(20, 324), IntervalDetailMin = Box(150, 321, 50), uiLabel1 = Label(204, 324, "-"),
        IntervalDetailMax = Box(218, 321, 50), LblSecond3 = Label(274, 324),
      });
      PhoneFormat.Items.AddRange(new object[] { "+65 XXXX XXXX", "+65XXXXXXXX", "65XXXXXXXX", "XXXX XXXX" });

      TabFilters = new TabPage();
      TabFilters.Controls.AddRange(new Control[]
      {
        LblFilterUrls = Label(10, 10),
        FilterUrls = new UITextBox { Bounds = new Rectangle(10, 35, 350, 300), Multiline = true, ScrollBars = ScrollBars.Vertical },
      });

      Tab1 = new UITabControl { Bounds = new Rectangle(8, 8, 384, 390) };
      Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
      BtnReset = new UISymbolButton { Bounds = new Rectangle(8, 406, 120, 28) };
      Controls.AddRange(new Control[] { Tab1, BtnReset });
      ClientSize = new Size(400, 442);
      StartPosition = FormStartPosition.CenterParent;

      Load += FrmCommercialguruComSgSetting_Load;
      FormClosed += FrmCommercialguruComSgSetting_FormClosed;
      PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
      IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
      FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
      BtnReset.Click += BtnReset_Click;
    }
  }
}
