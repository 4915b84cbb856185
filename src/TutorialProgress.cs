using System;

/// <summary>
/// Which in-game tutorials the player has already seen. A new record means every tutorial is shown
/// again.
/// </summary>
[Serializable]
public class TutorialProgress
{
    public bool alreadyTutorialClickSlime = false;
    public bool alreadyTutorialGiveItem = false;
    public bool alreadyTutorialTravelling = false;
}
