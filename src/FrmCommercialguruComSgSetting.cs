/*
 * A settings dialog that shows an AppSettings object in its controls and writes edits back into
 * Session.Cfg. Load calls SetCfg with the session's settings, then sets SdhInit and builds the
 * phone-prefix preview. The checkbox handler stores its value on every change, and the
 * phone-format handler does the same; the filter-text handler stores its text through
 * SetFilterPhoneInitial, and that waits until Load has set SdhInit. Username, password, the six
 * intervals and the URL filter are written only in FormClosed.
 */
using Sunny.UI;
using System;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
  public partial class FrmCommercialguruComSgSetting : UIEditForm
  {
    private AppSession Session;
    /// <summary>
    /// Stays false until Load has filled the controls, so change events raised while SetCfg is
    /// setting values don't rebuild the preview early.
    /// </summary>
    private bool SdhInit;
    private System.ComponentModel.IContainer components = null;
    private UITabControl Tab1;
    private TabPage TabOptions;
    private TabPage TabFilters;
    private UITextBox FilterUrls;
    private UILabel LblFilterUrls;
    private UILabel LblSecond1;
    private UITextBox IntervalListMin;
    private UILabel LblIntervalList;
    private UILabel uiLabel11;
    private UITextBox IntervalListMax;
    private UILabel uiLabel7;
    private UITextBox IntervalNextPageMax;
    private UILabel LblSecond2;
    private UITextBox IntervalNextPageMin;
    private UILabel LblIntervalNextPage;
    private UILabel uiLabel1;
    private UITextBox IntervalDetailMax;
    private UILabel LblSecond3;
    private UITextBox IntervalDetailMin;
    private UILabel LblIntervalDetail;
    private UISymbolButton BtnReset;
    private UITextBox Password;
    private UILabel LblPassword;
    private UITextBox Username;
    private UILabel LblUsername;
    private UILabel LblLogin;
    private UILabel LblInterval;
    private UILabel LblOptions;
    private UICheckBox IsSaveOnlyHasPhone;
    private UILabel FilterPhoneInitialInfo;
    private UITextBox FilterPhoneInitial;
    private UILabel LblPhoneFormat;
    private UILabel LblFilterPhoneInitial;
    private UIComboBox PhoneFormat;

    public FrmCommercialguruComSgSetting(AppSession session)
    {
      // Set before InitializeComponent so that any change events raised during control setup are
      // also held back.
      SdhInit = false;
      InitializeComponent();
      Session = session;
      TabOptions.BackColor = BackColor;
      TabFilters.BackColor = BackColor;
      App.TranslateForms.Add(this);
      TranslateForm();
    }

    private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The format is stored on every change, including the one SetCfg causes, while the preview
      // is rebuilt only after Load.
      Session.Cfg.PhoneFormat = PhoneFormat.Text;
      if (SdhInit)
        SetFilterPhoneInitial();
    }

    private void FrmCommercialguruComSgSetting_Load(object sender, EventArgs e)
    {
      SetCfg(Session.Cfg);
      SdhInit = true;
      SetFilterPhoneInitial();
    }

    private void BtnReset_Click(object sender, EventArgs e)
    {
      // Only the controls get the default values; Session.Cfg changes through the change handlers,
      // and the remaining fields change when the form closes.
      SetCfg(new AppSettings());
    }

    private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
    {
      Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
    }

    private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
    {
      if (SdhInit)
        SetFilterPhoneInitial();
    }

    // Stores what SetCfg shows and the handlers above don't store.
    private void FrmCommercialguruComSgSetting_FormClosed(object sender, FormClosedEventArgs e)
    {
      var cfg = Session.Cfg;
      // A box whose text does not parse as an int keeps the old value, so "abc" or "" leaves the
      // setting unchanged and "5" stores 5; nothing checks that a minimum stays below its maximum.
      int Read(UITextBox box, int old) => int.TryParse(box.Text, out var value) ? value : old;
      cfg.Username = Username.Text;
      // An empty box is stored as an empty string without encryption, which matches SetCfg
      // decrypting only non-empty values.
      cfg.Password = string.IsNullOrEmpty(Password.Text) ? "" : Password.Text.EncryptRSA("");
      cfg.IntervalListMin = Read(IntervalListMin, cfg.IntervalListMin);
      cfg.IntervalListMax = Read(IntervalListMax, cfg.IntervalListMax);
      cfg.IntervalNextPageMin = Read(IntervalNextPageMin, cfg.IntervalNextPageMin);
      cfg.IntervalNextPageMax = Read(IntervalNextPageMax, cfg.IntervalNextPageMax);
      cfg.IntervalDetailMin = Read(IntervalDetailMin, cfg.IntervalDetailMin);
      cfg.IntervalDetailMax = Read(IntervalDetailMax, cfg.IntervalDetailMax);
      cfg.FilterUrls = FilterUrls.Text;
    }

    public void SetCfg(AppSettings cfg)
    {
      Username.Text = cfg.Username;
      // Cleared first so a setting with no password doesn't keep the text from a previous fill,
      // for example after Reset.
      Password.Text = "";
      FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
      // FindStringExact returns -1 when no item matches, and that clears the selection.
      PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
      if (!string.IsNullOrEmpty(cfg.Password))
        Password.Text = cfg.Password.DecryptRSA("");
      IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
      IntervalListMin.Text = cfg.IntervalListMin.ToString();
      IntervalListMax.Text = cfg.IntervalListMax.ToString();
      IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
      IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
      IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
      IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
      FilterUrls.Text = cfg.FilterUrls;
    }

    public void TranslateForm()
    {
      var ct = BaseConfig<CaptionText>.Current;
      Text = ct.Options;
      TabOptions.Text = ct.Options;
      TabFilters.Text = ct.Filters;
      LblLogin.Text = ct.Login;
      LblUsername.Text = ct.Username;
      LblPassword.Text = ct.Password;
      LblOptions.Text = ct.Options;
      IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
      LblInterval.Text = ct.Interval;
      LblIntervalList.Text = ct.GetList;
      LblIntervalNextPage.Text = ct.NextPage;
      LblIntervalDetail.Text = ct.GetDetail;
      LblSecond1.Text = ct.Seconds;
      LblSecond2.Text = ct.Seconds;
      LblSecond3.Text = ct.Seconds;
      LblFilterUrls.Text = ct.FilterBlockedUrls;
      BtnReset.Text = ct.ResetDefault;
    }

    public void SetFilterPhoneInitial()
    {
      string value = "";
      try
      {
        // The text is written back to the box as well as stored, so the box and Session.Cfg hold
        // the same stripped value.
        FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("؜", "");
        Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
        if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
        {
          // The text between the two markers in the chosen format becomes the prefix for every
          // entry below.
          string between = StringHelper.GetBetween(PhoneFormat.Text, "ˠ", "ﴇ");
          if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
          {
            var list = new System.Collections.Generic.List<string>();
            foreach (string text in FilterPhoneInitial.Text.Split("ˬ"))
            {
              // Each separated piece becomes one entry, so a filter with two pieces gives two
              // entries, each starting with the same prefix.
              list.Add(between + text + "ℚ﹛ﹹùςļù");
            }
            value = string.Join("ⱐⱦⱦⱸⱦ", list);
          }
        }
      }
      catch (Exception ex)
      {
        // If the exception comes before the join, value is still empty and the label shows only
        // the fixed text and caption.
        App.Debug("FilterPhoneInitial Exception : " + ex.Message, "");
      }
      // Runs even when the format or the filter is empty, in which case value is empty.
      FilterPhoneInitialInfo.Text = value + "⳩⳱⳦⳩" + BaseConfig<CaptionText>.Current.PhoneInitial;
    }

    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on an explicit Dispose call, not from a
      // finalizer.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
