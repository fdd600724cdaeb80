// Stand-in for Microsoft.Xaml.Behaviors.Media.PlaySoundAction, which the suite only constructs to load
// this assembly early.
namespace Microsoft.Xaml.Behaviors.Media
{
    public class PlaySoundAction { }
}
