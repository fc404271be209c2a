/*
 * Holds one static knockout flag for each bike number from 0 to 10. The flags live as long as the
 * static class, until reset clears them all.
 */
using UnityEngine;

public static class knock_out_markers {

	static bool eliminate_0 , eliminate_1 , eliminate_2 , eliminate_3 ,
	eliminate_4 , eliminate_5 , eliminate_6 , eliminate_7 , eliminate_8 ,
	eliminate_9 , eliminate_10;

	/// <summary>
	/// Numbers outside 0 to 10 set nothing.
	/// </summary>
	public static void set_eliminated_bike(int num){
		if(num == 0){
			eliminate_0 = true;
		}
		if(num == 1){
			eliminate_1 = true;
		}else if(num == 2){
			eliminate_2 = true;
		}else if(num == 3){
			eliminate_3 = true;
		}else if(num == 4){
			eliminate_4 = true;
		}else if(num == 5){
			eliminate_5 = true;
		}else if(num == 6){
			eliminate_6 = true;
		}else if(num == 7){
			eliminate_7 = true;
		}else if(num == 8){
			eliminate_8 = true;
		}else if(num == 9){
			eliminate_9 = true;
		}else if(num == 10){
			eliminate_10 = true;
		}
	}

	/// <summary>
	/// Any number other than 0 to 9, including negatives and values above 10, reads the flag of
	/// bike 10.
	/// </summary>
	public static bool get_flag_At(int num){

		if(num == 0){
			return eliminate_0;
		}else if(num == 1){
			return eliminate_1;
		}else if(num == 2){
			return eliminate_2;
		}else if(num == 3){
			return eliminate_3;
		}else if(num == 4){
			return eliminate_4;
		}else if(num == 5){
			return eliminate_5;
		}else if(num == 6){
			return eliminate_6;
		}else if(num == 7){
			return eliminate_7;
		}else if(num == 8){
			return eliminate_8;
		}else if(num == 9){
			return eliminate_9;
		}else{
			return eliminate_10;
		}

	}

	public static void reset(){
		eliminate_0 = eliminate_1 = eliminate_2 = eliminate_3 = eliminate_4 = eliminate_5 = eliminate_6 = eliminate_7 = eliminate_8 = eliminate_9 = eliminate_10 = false;
	}

}
