using Xunit;

// The program keeps its state in statics and in files beside the runner (BufferList, ClientGlobal,
// User, PrintXml.xml, the stand-ins' files), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
