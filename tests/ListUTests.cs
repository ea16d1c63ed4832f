/*
 * Checks ListU: a repeated Add of "a" is ignored while null is stored, BuscarArray returns an
 * index or -1, and RemoveAt takes its index as a string and shifts later items down.
 */
using Xunit;

public class ListUTests
{
	[Fact]
	public void AddSkipsDuplicatesAndRemovesByValueOrIndex()
	{
		var lista = new ListU();
		lista.Add("a");
		lista.Add(2);
		lista.Add("a");
		lista.Add(null);
		Assert.Equal(3, lista.Size());
		Assert.Equal(1, lista.BuscarArray(2));
		Assert.Equal(2, lista.BuscarArray(null));
		Assert.Equal(-1, lista.BuscarArray("b"));
		lista.Remove(2);
		Assert.False(lista.Search(2));
		lista.RemoveAt("0");
		Assert.Equal(0, lista.BuscarArray(null));
		Assert.Equal(1, lista.Size());
	}
}
