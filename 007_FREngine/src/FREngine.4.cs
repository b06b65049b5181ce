using System.Security;

namespace FREngine
{
}
