/*
 * Marks a unit node that GoUtils can turn into a document.
 */
namespace TorvoVo.BaseModel
{
    public interface IAPUNode
    {
    }
}
