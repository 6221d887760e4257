// Stand-in for the desktop shell's module interface (norviNia.Studio.ModuleMeta): the shell that hosts the
// process editor and the form designer is another program, not in the repository. Only what the modules use:
// the callback through which a module asks its host for a service ("getecosconfig", "checklocked", ...).
namespace norviNia.Studio.ModuleMeta
{
    public delegate object ModuleCallBackHandler(object sender, object e, string cmd, params object[] args);
}
