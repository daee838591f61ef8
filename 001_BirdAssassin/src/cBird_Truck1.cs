/*
 * A truck bird that adds nothing to cBird_Truck.
 */
namespace Bird_Assassin
{
class cBird_Truck1 : cBird_Truck
{
}
}
