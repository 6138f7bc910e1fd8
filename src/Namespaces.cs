// Namespaces that the files name in using lines and that hold no type the game uses.
namespace brisato.BXSDKLocal.BXLog { }
namespace GameCommon.BXLog { }
namespace Rubbish { }
namespace Protocol { }
namespace LobbyData { }
namespace bxchannelsdk { }
namespace com.pelnotor.idiom { }
namespace com.teldanex { }
namespace GameConstantsInfo { }
namespace ChannelEnum { }
namespace MelbeTroFrame { }
namespace BXValueObject { }
namespace BXGameCoreClient.ResManager { }
namespace SBoxApi { }
