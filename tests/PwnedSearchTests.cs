/*
 * Checks that a listed password counts as pwned, an unlisted one does not, and null counts as
 * pwned.
 */
using PwnedPasswordsSearch;
using Xunit;

public class PwnedSearchTests
{
    /// <summary>
    /// xUnit creates a new instance for each fact, so this setup runs before every test.
    /// </summary>
    public PwnedSearchTests() => PwnedRangeStub.Register("password", "123456");

    [Fact]
    public void FindsListedPasswordOnly()
    {
        Assert.True(PwnedSearch.IsPwnedPassword("password"));
        Assert.False(PwnedSearch.IsPwnedPassword("hunter2"));
    }

    [Fact]
    public void NullPasswordAnswersTrue() => Assert.True(PwnedSearch.IsPwnedPassword(null));
}
