/*
 * Defines a presenter that adds nothing to SketchViewBaseBusinessPresenter, so every request,
 * notification and lifecycle call is handled by the inherited base behaviour.
 */
namespace EvlaFen
{
	using UIMessagesLibrary.UISpecificMessages;
	using GUIManager.Common;
	using GUIDeviceLibrary.SketchView;
	using RENLAVO.SysDev.Architecture;
	using ParametersManager.Valorizations.Attributes;
	using ParametersManager.Valorizations.Parameters;
	using ParametersManager.Valorizations.Configurations;
	using ParametersManager.Architecture;
	using KernelInterfaces.Techno;

	public class PIDBusinessPresenter : SketchViewBaseBusinessPresenter
	{
	}
}
