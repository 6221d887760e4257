// Namespaces that the site's pages import with using directives although they use no type from them
// (the types they once held are not in the code). Declaring them lets those directives compile.
namespace norviNia.Core.Utility { }
namespace norviNia.Core.Utilities { }
namespace norviNia.Core.Meta.Enums { }
namespace norviNia.Core.Meta.Extended { }
namespace norviNia.Core.Meta.Global { }
namespace norviNia.Web.Common.Controls { }
namespace norviNia.Web.Business.Major { }
