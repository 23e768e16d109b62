/*++

Class Name:

        LSID.cs

Abstract:

        Contains localization definitions of LSIDs for the sra disk manager wizard.

--*/


namespace Cyverix.LocalizedStringIds
{
    /// <summary>
    /// Pairs each localized string key with an instance getter that fetches its text. The pages
    /// read these through the single instance that TR builds in its static constructor and exposes
    /// as TR.LocalIds, because the getters are instance members and need an object.
    /// </summary>
    class LSID
    {
        /// <summary>
        /// Each constant's value is spelled exactly like its identifier and is the key that the
        /// matching getter below hands to LocalizedString.GetString. Changing the quoted text
        /// changes which entry is looked up, while renaming only the identifier leaves the lookup
        /// as it was.
        /// </summary>
        internal const string SOLVIRO_Cancel                 = "SOLVIRO_Cancel";
        internal const string SOLVIRO_Next                   = "SOLVIRO_Next";
        internal const string SOLVIRO_Back                   = "SOLVIRO_Back";
        internal const string SOLVIRO_Finish                 = "SOLVIRO_Finish";
        internal const string SOLVIRO_WpPrompt               = "SOLVIRO_WpPrompt";
        internal const string SOLVIRO_WpWelcome              = "SOLVIRO_WpWelcome";
        internal const string SOLVIRO_WpIntro                = "SOLVIRO_WpIntro";
        /// <summary>
        /// TargetPage shows this below its list when it was built without a target path
        /// (m_targetPath is null) and at least one unconfigured disk exists.
        /// </summary>
        internal const string SOLVIRO_TpNoDiskSelected       = "SOLVIRO_TpNoDiskSelected";
        /// <summary>
        /// TargetPage shows this when a target path was passed in but IsTargetAllowed rejects it.
        /// If the path is allowed, the page enables Next straight away instead.
        /// </summary>
        internal const string SOLVIRO_TpDiskNotAllowed       = "SOLVIRO_TpDiskNotAllowed";
        /// <summary>
        /// Replaces the prompt under the target list once the user selects a row, at the same
        /// moment Next is enabled.
        /// </summary>
        internal const string SOLVIRO_TpGoToSelectSourceDisk = "SOLVIRO_TpGoToSelectSourceDisk";
        /// <summary>
        /// Written into the list caption each time TargetPage becomes active, not once at
        /// construction.
        /// </summary>
        internal const string SOLVIRO_TpAllowedList          = "SOLVIRO_TpAllowedList";
        /// <summary>
        /// Both pages start their target label with this text. TargetPage uses it only when its
        /// constructor received no path. SourcePage overwrites it with the TargetPath text on every
        /// activation.
        /// </summary>
        internal const string SOLVIRO_TSpEmptySelection      = "SOLVIRO_TSpEmptySelection";
        /// <summary>
        /// Used as the format string in String.Format with the target path as the only argument.
        /// The text may contain {0}, but any placeholder with a higher index would make
        /// String.Format throw a FormatException.
        /// </summary>
        internal const string SOLVIRO_TargetPath             = "SOLVIRO_TargetPath";
        /// <summary>
        /// TpTitle and TpSubtitle are read once, in the TargetPage constructor, so the banner keeps
        /// the text that GetString returned at that moment.
        /// </summary>
        internal const string SOLVIRO_TpTitle                = "SOLVIRO_TpTitle";
        internal const string SOLVIRO_TpSubtitle             = "SOLVIRO_TpSubtitle";
        /// <summary>
        /// Shown instead of filling the list when m_unconfiguredDisks is empty. The list is then
        /// left without rows.
        /// </summary>
        internal const string SOLVIRO_TpNoDisks              = "SOLVIRO_TpNoDisks";
        internal const string SOLVIRO_TargetInvalid          = "SOLVIRO_TargetInvalid";
        /// <summary>
        /// Initial text of SourcePage's source label, replaced by the SourcePath text once a row is
        /// selected.
        /// </summary>
        internal const string SOLVIRO_SpEmptySelection       = "SOLVIRO_SpEmptySelection";
        /// <summary>
        /// Formatted the same way as TargetPath, with the selected row's first column (the device
        /// path) as the only argument.
        /// </summary>
        internal const string SOLVIRO_SourcePath             = "SOLVIRO_SourcePath";
        internal const string SOLVIRO_SpAllowedList          = "SOLVIRO_SpAllowedList";
        /// <summary>
        /// Shown below the source list after a selection, together with enabling Next.
        /// </summary>
        internal const string SOLVIRO_SpRequestAdd           = "SOLVIRO_SpRequestAdd";
        /// <summary>
        /// Read once by the SourcePage constructor for the banner, like the target page titles.
        /// </summary>
        internal const string SOLVIRO_SpTitle                = "SOLVIRO_SpTitle";
        internal const string SOLVIRO_SpSubtitle             = "SOLVIRO_SpSubtitle";
        /// <summary>
        /// Chosen when ManagedDisk reports no configured disks at all. The check for partners of
        /// the target is then never reached.
        /// </summary>
        internal const string SOLVIRO_SpNoDisks              = "SOLVIRO_SpNoDisks";
        /// <summary>
        /// Chosen when configured disks exist but IdentifySourcesForTarget leaves m_allowedPartners
        /// empty for the current target path. For example, with 2 configured disks and 0 partners,
        /// this text appears and no rows are added.
        /// </summary>
        internal const string SOLVIRO_SpNoDisksForTarget     = "SOLVIRO_SpNoDisksForTarget";
        internal const string SOLVIRO_SourceInvalid          = "SOLVIRO_SourceInvalid";
        internal const string SOLVIRO_InvalidArgs            = "SOLVIRO_InvalidArgs";
        internal const string SOLVIRO_UnableToExecute        = "SOLVIRO_UnableToExecute";
        internal const string SOLVIRO_HelpPrompt             = "SOLVIRO_HelpPrompt";
        internal const string SOLVIRO_HelpText               = "SOLVIRO_HelpText";
        internal const string SOLVIRO_NotAdmin               = "SOLVIRO_NotAdmin";
        internal const string SOLVIRO_MethodRequested        = "SOLVIRO_MethodRequested";
        internal const string SOLVIRO_MethodSuccessPrompt    = "SOLVIRO_MethodSuccessPrompt";
        internal const string SOLVIRO_MethodCreateOk         = "SOLVIRO_MethodCreateOk";
        internal const string SOLVIRO_MethodFailed           = "SOLVIRO_MethodFailed";
        internal const string SOLVIRO_MethodFailedPrompt     = "SOLVIRO_MethodFailedPrompt";
        internal const string SOLVIRO_MethodCreateFailed     = "SOLVIRO_MethodCreateFailed";
        /// <summary>
        /// Both pages use this as the tooltip text when a hovered row's device path is not a key in
        /// m_diskDescriptions.
        /// </summary>
        internal const string SOLVIRO_NoDiskDescr            = "SOLVIRO_NoDiskDescr";
        internal const string SOLVIRO_DiskDynamic            = "SOLVIRO_DiskDynamic";
        internal const string SOLVIRO_DiskBasic              = "SOLVIRO_DiskBasic";
        internal const string SOLVIRO_BootPartition          = "SOLVIRO_BootPartition";
        internal const string SOLVIRO_PagingPartition        = "SOLVIRO_PagingPartition";
        internal const string SOLVIRO_VolumeInfo             = "SOLVIRO_VolumeInfo";
        internal const string SOLVIRO_MountPoint             = "SOLVIRO_MountPoint";
        /// <summary>
        /// A new string needs both a constant here and a getter below that passes it to GetString.
        /// Nothing checks that they are paired, so a getter given the wrong constant silently
        /// returns another entry's text.
        /// </summary>
        internal const string SOLVIRO_NoVolumes              = "SOLVIRO_NoVolumes";
        
        // Getter properties
        

        internal  string Cancel                 {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_Cancel );}}
        /// <summary>
        /// Every getter calls GetString on each read and keeps nothing in this class. Callers that
        /// read a property again, as the page activation handlers do, get whatever GetString
        /// returns at that time.
        /// </summary>
        internal  string Next                   {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_Next );}}
        internal  string Back                   {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_Back );}}
        internal  string Finish                 {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_Finish );}}
        internal  string WpPrompt               {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_WpPrompt );}}
        internal  string WpWelcome              {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_WpWelcome );}}
        internal  string WpIntro                {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_WpIntro );}}
        internal  string TpNoDiskSelected       {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpNoDiskSelected );}}
        internal  string TpDiskNotAllowed       {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpDiskNotAllowed );}}
        internal  string TpGoToSelectSourceDisk {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpGoToSelectSourceDisk );}}
        internal  string TpAllowedList          {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpAllowedList );}}
        internal  string TSpEmptySelection      {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TSpEmptySelection );}}
        internal  string TargetPath             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TargetPath );}}
        internal  string TpTitle                {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpTitle );}}
        internal  string TpSubtitle             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpSubtitle );}}
        internal  string TpNoDisks              {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TpNoDisks );}}
        internal  string TargetInvalid          {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_TargetInvalid );}}
        internal  string SpEmptySelection       {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpEmptySelection );}}
        internal  string SourcePath             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SourcePath );}}
        internal  string SpAllowedList          {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpAllowedList );}}
        internal  string SpRequestAdd           {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpRequestAdd );}}
        internal  string SpTitle                {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpTitle );}}
        internal  string SpSubtitle             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpSubtitle );}}
        internal  string SpNoDisks              {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpNoDisks );}}
        internal  string SpNoDisksForTarget     {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SpNoDisksForTarget );}}
        internal  string SourceInvalid          {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_SourceInvalid );}}
        internal  string InvalidArgs            {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_InvalidArgs );}}
        internal  string UnableToExecute        {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_UnableToExecute );}}
        internal  string HelpPrompt             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_HelpPrompt );}}
        internal  string HelpText               {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_HelpText );}}
        internal  string NotAdmin               {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_NotAdmin );}}
        internal  string MethodRequested        {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodRequested );}}
        internal  string MethodSuccessPrompt    {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodSuccessPrompt );}}
        internal  string MethodCreateOk         {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodCreateOk );}}
        internal  string MethodFailed           {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodFailed );}}
        internal  string MethodFailedPrompt     {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodFailedPrompt );}}
        internal  string MethodCreateFailed     {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MethodCreateFailed );}}
        internal  string NoDiskDescr            {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_NoDiskDescr );}}
        internal  string DiskDynamic            {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_DiskDynamic );}}
        internal  string DiskBasic              {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_DiskBasic );}}
        internal  string BootPartition          {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_BootPartition );}}
        internal  string PagingPartition        {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_PagingPartition );}}
        internal  string VolumeInfo             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_VolumeInfo );}}
        internal  string MountPoint             {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_MountPoint );}}
        internal  string NoVolumes              {get { return Cyverix.Common.LocalizedString.GetString(SOLVIRO_NoVolumes );}}
        
    }  // LSID
} //  Cyverix.LocalizedStringIds 
