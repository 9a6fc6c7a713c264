// Stand-in for the missing common panels library: DigitalEncoderPanel, the page of the digital encoder option card.
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmPresenter.ParameterLayout.DigitalEncoder;

namespace CommonDtmPanels.ParameterLayout.DigitalEncoder
{
    /// <summary>
    /// Encoder page: the encoder resolution (FRES) shown only when the business side answers
    /// "ShowFRESControl" true; its value comes and goes like every sketch view control.
    /// </summary>
    public class DigitalEncoderPanel : SketchViewCommonPanel
    {
        private readonly SketchviewUserControl fres = new SketchviewUserControl { Name = "fresSketchviewUserControl", LabelText = "Encoder resolution", Dock = DockStyle.Top };

        public DigitalEncoderPanel()
        {
            Controls.Add(fres);
        }

        public override void BuildLayout(string context)
        {
            object show = GetHMIPresenter(panelId).GetInfo(DigitalEncoderBusiness.INFO_SHOW_FRES_CONTROL);
            fres.Visible = show is bool && (bool)show;
            BindLinkedParameterNames(Controls);
            BindEventHanders(Controls);
            PopulateSketchViewControlsList(Controls);
            base.BuildLayout(context);
        }
    }
}
