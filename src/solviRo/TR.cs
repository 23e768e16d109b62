using Cyverix.Common;
using Cyverix.LocalizedStringIds;


namespace solviRo {
/// <summary>
/// Static holder for the trace object and text lookups both pages share.
/// </summary>
class TR {
    static public  readonly SraTrace Main;
    static public  readonly LSID  LocalIds;
    
    static TR()
    {
        Main = SraTrace.GetTraceObject("ftSysRdrAssist");
        LocalIds = new LSID();
    }


} // end of TR class
} // end of solviRo namespace
