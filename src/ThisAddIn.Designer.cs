namespace GettingStartedOutlookAddIn
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Outlook.Factory factory, System.IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            Globals.Factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>();
            Globals.ThisAddIn = this;
        }
    }

    internal sealed partial class Globals
    {
        private static ThisRibbonCollection _Ribbons;

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static Microsoft.Office.Tools.Outlook.Factory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if (_Ribbons == null)
                {
                    _Ribbons = new ThisRibbonCollection(Factory.GetRibbonFactory());
                }
                return _Ribbons;
            }
        }
    }
}
