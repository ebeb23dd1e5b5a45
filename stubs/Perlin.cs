// Stand-in for the engine sample scripts' Perlin noise class: the game only declares fields of it.
public class Perlin
{
}
