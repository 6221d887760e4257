// Namespaces that the site's pages import with using directives although they use no type from them
// (the types they once held are not in the code). Declaring them lets those directives compile.
namespace norviNia.Core.Utility { }
namespace norviNia.Core.Utilities { }
namespace norviNia.Core.Meta.Enums { }
namespace norviNia.Core.Meta.Extended { }
namespace norviNia.Core.Meta.Global { }
namespace norviNia.Web.Common.Controls { }
namespace norviNia.Web.Common.DisplayFmtEngine { }
namespace norviNia.Web.Common.MetaFmtEl { }
namespace norviNia.Web.Business.BizDef { }
namespace norviNia.Web.Business.History { }
namespace norviNia.Web.Business.Org { }
namespace norviNia.Core.Meta.Values { }
namespace norviNia.Web.Business.Major { }
namespace norviNia.Web.Common.CachedObject { }
