/*
 * Immutable holder pairing a local extension's info with a voicemail flag, both set at
 * construction.
 */
using _soldeLin.ViewModel;

namespace _soldeLin.Views.ForwardingRules;

internal class SystemExtensionForwardingDescription(ILocalExtensionInfo localExtensionInfo, bool isVoicemail)
{
	public bool IsVoicemail { get; } = isVoicemail;
	public ILocalExtensionInfo LocalExtensionInfo { get; } = localExtensionInfo;
}
