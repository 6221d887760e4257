// Namespaces that the form, attachment and opinion pages import with using directives although they use no type
// from them (the types they once held are not in the code). Declaring them lets those directives compile.
namespace norviNia.Core.Web { }
namespace norviNia.Core.Model { }
namespace norviNia.Core.Meta.Internal { }
namespace norviNia.Core.Extensions { }
namespace norviNia.Core.Engine.Biz { }
namespace norviNia.Core.Data { }
namespace norviNia.Core.Meta.Views { }
namespace norviNia.Core.BizProcess { }
namespace norviNia.Core.EventMessage { }
namespace norviNia.Core.Engine.HmiApi { }
namespace norviNia.Utility.Configurations { }
namespace norviNia.Data.Transactions { }
namespace norviNia.Data.WebMetaClient { }
namespace norviNia.XBiz.XProcFlow { }
