/*
 * The first tutorial, of type Initial, which hands three localized dialog keys and the default
 * advisor position to DialogTutorial.
 */
using CIG.Translation;

namespace CIG
{
	/// <summary>
	/// The first tutorial: a few dialogs that welcome the player.
	/// </summary>
	public class InitialTutorial : DialogTutorial
	{
		public InitialTutorial(StorageDictionary storage, CIGTutorialManager tutorialManager, CIGIslandsManager islandsManager, WorldMap worldMap, PopupManager popupManager)
			: base(storage, tutorialManager, islandsManager, worldMap, popupManager,
			       new[] { Localization.Key("tutorial.initial.1"), Localization.Key("tutorial.initial.2"), Localization.Key("tutorial.initial.3") },
			       default(TutorialDialog.AdvisorPositionType))
		{
		}

		/// <summary>
		/// CIGTutorialManager passes this type to TutorialFinishedEvent when the tutorial finishes.
		/// </summary>
		public override CIGEnums.TutorialType TutorialType => CIGEnums.TutorialType.Initial;
	}
}
