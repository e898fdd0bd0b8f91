// Stand-in: the JSON library the scripts import (Boomlagoon.JSON). Nothing of it is used, so only the namespace is declared.
namespace Boomlagoon.JSON {
}
