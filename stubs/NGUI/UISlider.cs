// Stands in for NGUI's UISlider: a progress bar the player could drag (the value is UIProgressBar's).
public class UISlider : UIProgressBar
{
}
