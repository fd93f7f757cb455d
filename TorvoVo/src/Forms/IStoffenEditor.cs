/*
 * Marks the substance editors and the recipe editors; nothing calls an editor through these
 * interfaces.
 */
namespace TorvoVo.forms
{
    public interface IStoffenEditor
    {
    }

    public interface IReceptenEditor
    {
    }
}
