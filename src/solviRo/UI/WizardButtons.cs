using System;

namespace solviRo.UI
{
	/// <summary>
	/// The sheet buttons that a page enables with SetWizardButtons; the others are disabled.
	/// </summary>
	[Flags]
	public enum WizardButtons
	{
		Back   = 0x0001,
		Next   = 0x0002,
		Finish = 0x0004
	}
}
