/// <summary>
/// Lists seven recipe lists, from Main at zero to Clothes at six.
/// </summary>
public enum RecipeList
{
	Main,
	Weapons,
	Foods,
	Chemistry,
	Buildings,
    Cook,
    Clothes,
}
