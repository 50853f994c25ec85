/*
 * Checks that after HeroLoader.setup a hero id maps to its default clothes, an unknown hero id
 * gives 0, and a clothes id has an icon.
 */
using Xunit;

public class HeroLoaderTests
{
    [Fact]
    public void SetupGivesEachHeroItsClothes()
    {
        HeroLoader.setup();
        Assert.Equal(2000101, HeroLoader.GetDefaultClothesIdByHeroId(1000001));
        Assert.Equal(0, HeroLoader.GetDefaultClothesIdByHeroId(1234567));
        Assert.NotNull(HeroLoader.GetClothesIconByClothesId(2000102));
    }
}
