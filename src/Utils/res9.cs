namespace evderix.Utils {
}
