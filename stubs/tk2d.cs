// Stand-in for the 2D toolkit's sprite collection type, which only an interface names.
public class tk2dSpriteCollectionData
{
}
