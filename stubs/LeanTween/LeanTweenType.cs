// Stand-in for LeanTween's ease names: the eases the game uses, plus linear, the default.
public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeOutExpo,
    easeInBack,
    easeOutBack
}
