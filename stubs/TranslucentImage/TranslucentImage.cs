// Stand-in for the Translucent Image asset (blurred UI backgrounds): no blur, the components keep their settings.
public class TranslucentImage : UnityEngine.UI.Image
{
    public TranslucentImageSource source;
}

public class TranslucentImageSource : UnityEngine.MonoBehaviour { }
