/*
 * Empty marker interface that both IWorkUnit and IWorkUnit<TArgs> extend.
 */
using ObvaTec.Process;

namespace ObvaTec.Process;

public interface IBaseWorkUnit;
