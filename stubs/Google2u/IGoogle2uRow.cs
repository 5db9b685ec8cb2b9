// Stands in for Google2u's row interface, which the generated table rows implement.
namespace Google2u {
	public interface IGoogle2uRow { }
}
