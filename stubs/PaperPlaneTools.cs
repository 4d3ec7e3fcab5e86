// Stand-in for the PaperPlaneTools plug-in, which src/ only imports.
namespace PaperPlaneTools { }
